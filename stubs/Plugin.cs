// Stand-in for the host tool's framework: the plug-in interface of FeatureGenerics.Interfaces.
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureGenerics.Interfaces
{
    /// <summary>A feature plug-in that the host loads.</summary>
    public interface IFeaturePlugin
    {
        /// <summary>Gets the feature id.</summary>
        string FeatureId { get; }

        /// <summary>Creates the script of the given id, or null.</summary>
        FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null);

        /// <summary>Creates the view model.</summary>
        FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null);

        /// <summary>Sets up the view model for a device.</summary>
        void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null);

        /// <summary>Creates the data handler of the view model.</summary>
        FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null);
    }
}
