using FeatureGenerics.ViewModel;

namespace FeatureAloMin
{
    /// <summary>
    /// This is the view model class for the AloMin script
    /// </summary>
    public sealed class AloMinViewModel : AloMinViewModelData
    {
        #region public constructor

        public AloMinViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Handlers are attached only in this sealed class, so clones made by the base data
            // class carry none.
            SubscribeEvents();
        }

        #endregion public constructor

        #region public methods

        /// <summary>
        /// Copies the content of the given FeatureViewModel
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribing first keeps the base copy from raising the handlers attached here
            // while values are overwritten; they are attached again once the copy is done.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
        }

        #endregion public methods
    }
}
