/*
 * Plugin that hands out the AloMin script, view model and data handler, tying the handler to the
 * view model it is given.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAloMin
{
    public class FeatureAloMin : IFeaturePlugin
    {
        #region public properties

        /// <inheritdoc />
        public string FeatureId => FeatureSet.AloMin.FeatureId;

        #endregion public properties

        #region public methods

        /// <inheritdoc />
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only this exact script id yields a script; any other id, including null, gets null
            // back.
            if (scriptId == "FeatureAloMinExtra")
                return new AloMinFeatureScript(commManager);
            return null;
        }

        /// <inheritdoc />
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId, readableName and specialParametersObject arguments are ignored, so
            // the id and name always come from FeatureSet.AloMin.
            return new AloMinViewModel(FeatureSet.AloMin.FeatureId, FeatureSet.AloMin.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // do nothing
        }

        /// <inheritdoc />
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast does not throw: a view model of another type reaches the handler as
            // null.
            return new AloMinDataHandler(viewModel as AloMinViewModel);
        }

        #endregion public methods
    }
}
