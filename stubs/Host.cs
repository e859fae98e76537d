// Stand-in for the host tool's framework: the small types of its Utility, NetworkLayout,
// DeviceLayerInterface, CommLayerInterface and FeatureGenerics namespaces that the plug-in uses.
using FeatureGenerics.Interfaces;

namespace FeatureGenerics
{
    /// <summary>Texts shared by all features.</summary>
    public static class FeatureGenericStrings
    {
        #region public properties

        /// <summary>Error text for a model that is not valid; {0} is the feature id.</summary>
        public static string DataHandler_Error_FeatureDataIsInvalid => "The data of feature {0} is invalid and cannot be saved.";

        /// <summary>Error text for feature data that cannot be loaded; {0} is the feature id.</summary>
        public static string DataHandler_Error_WhileLoadingFeatureValues => "An error occurred while loading the values of feature {0}.";

        /// <summary>Error text for a value out of range; {0} is the value's name, {1} the range.</summary>
        public static string Script_FeatureValueNotWithinRange => "The {0} is not within the range {1}.";

        /// <summary>Unit of a percentage.</summary>
        public static string ViewModel_Percentage => "%";

        #endregion public properties
    }
}

namespace FeatureGenerics.Interfaces
{
    /// <summary>A feature known to the host.</summary>
    public interface IFeatures
    {
        /// <summary>Gets the feature id.</summary>
        string FeatureId { get; }
    }
}

namespace CommLayerInterface
{
    /// <summary>The kind of a device access.</summary>
    public enum ReadWriteStatus
    {
        AsyncRead,
        AsyncWrite
    }
}

namespace DeviceLayerInterface
{
    /// <summary>Properties of a device.</summary>
    public interface IDeviceProperties
    {
    }
}

namespace NetworkLayout
{
    /// <summary>A device in the network.</summary>
    public class NetworkNode
    {
        #region public constructor

        public NetworkNode(string name)
        {
            Name = name;
        }

        #endregion public constructor

        #region public properties

        /// <summary>Gets the name that identifies the device.</summary>
        public string Name { get; }

        #endregion public properties
    }
}

namespace Utility
{
    /// <summary>The user's privileges.</summary>
    public class PrivilegesData
    {
    }

    /// <summary>The features known to the host.</summary>
    public static class FeatureSet
    {
        #region public properties

        /// <summary>Gets the AloMin feature.</summary>
        public static AloMinFeature AloMin { get; } = new AloMinFeature();

        #endregion public properties

        #region public classes

        /// <summary>The names of the AloMin feature.</summary>
        public sealed class AloMinFeature : IFeatures
        {
            /// <inheritdoc />
            public string FeatureId => "AloMin";

            /// <summary>Gets the short name.</summary>
            public string ShortName => "AloMin";

            /// <summary>Gets the name of the AloMin value.</summary>
            public string AloMinValue => "AloMinValue";
        }

        #endregion public classes
    }
}
