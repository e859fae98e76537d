using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureAloMin
{
    /// <summary>
    /// This is the view model class for the AloMin script
    /// </summary>
    public class AloMinViewModelData : FeatureViewModel
    {
        #region public constructor

        public AloMinViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The parameter dictionary must exist before AloMinValue is touched, because the
            // property looks it up by key and casts it.
            InitializeParameterDictionary();
            // The allowed range is 0 to 100, matching the check in RequestWrite; the value starts
            // at the lower bound.
            AloMinValue.Min = 0;
            AloMinValue.Max = 100;
            AloMinValue.Value = 0;
        }

        #endregion public constructor

        #region private constructor

        /// <summary>
        /// Used only by Clone. It rebuilds its own parameter dictionary first, so the copy does not
        /// share Parameter objects with the source, then copies the values in.
        /// </summary>
        private AloMinViewModelData(AloMinViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // Calls the base Copy directly, skipping this class's override, so cloning raises no
            // view model changed event.
            base.Copy(model);
        }

        #endregion private constructor

        #region public properties

        /// <summary>
        /// Gets AloMinValue
        /// </summary>
        public Parameter<int> AloMinValue => (Parameter<int>) Parameters[ParameterNames.ParameterKey];

        #endregion public properties

        #region public methods

        public override object Clone()
        {
            return new AloMinViewModelData(this);
        }

        /// <summary>
        /// Test if the given view model is equal to this one.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="compareEnable">Determines if the heads should be enabled</param>
        /// <param name="compareConfiguration">Determines if the configuration should be compared</param>
        /// <returns></returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // Any other view model type is never equal, even if its parameters match.
            if (!(other is AloMinViewModelData))
                return false;

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <inheritdoc />
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            // Raised after the base copy so listeners see the copied values.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Initializes the parameter dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Replaces the whole dictionary; the value is the only entry and its key must match
            // ParameterKey for the AloMinValue cast to succeed.
            Parameters = new Dictionary<string, Parameter>
            {
                {ParameterNames.ParameterKey, new Parameter<int> (ParameterNames.ParameterKey, Strings.ReadableValueName) {Unit = FeatureGenericStrings.ViewModel_Percentage}}
            };
        }

        /// <summary>
        /// Handles the case that a parameter was changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        protected override void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // While events are switched off, parameter changes are dropped here and do not reach
            // the base handler.
            if (!FireEvents)
                return;
            base.ParameterChanged(sender, eventArgs);
        }

        #endregion public methods

        #region private classes

        private static class ParameterNames
        {
            public static string ParameterKey => "AloMinValue";
        }

        #endregion private classes
    }
}
