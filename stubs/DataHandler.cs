// Stand-in for the host tool's framework: the data handler types of FeatureGenerics.DataHandler.
using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;

namespace FeatureGenerics.DataHandler
{
    /// <summary>The base of every feature's data handler.</summary>
    public abstract class FeatureDataHandlerBase
    {
        #region private fields

        private FeatureScript script;

        #endregion private fields

        #region protected constructor

        protected FeatureDataHandlerBase(FeatureViewModel model, IFeatures featureSet)
        {
            Model = model;
            TempModel = (FeatureViewModel)model.Clone();
            FeatureId = featureSet.FeatureId;
        }

        #endregion protected constructor

        #region public properties

        /// <summary>Gets the view model.</summary>
        public FeatureViewModel Model { get; }

        /// <summary>Gets the model that device reads go into.</summary>
        public FeatureViewModel TempModel { get; }

        /// <summary>Gets the feature id.</summary>
        public string FeatureId { get; }

        /// <summary>Gets or sets the script; setting it subscribes HandleFeatureDataReceived.</summary>
        public FeatureScript Script
        {
            get => script;
            set
            {
                script = value;
                script.FeatureDataReceived += HandleFeatureDataReceived;
            }
        }

        /// <summary>Gets or sets the device to read from.</summary>
        public NetworkNode ReadNode { get; set; }

        /// <summary>Gets or sets the device to write to.</summary>
        public NetworkNode WriteNode { get; set; }

        #endregion public properties

        #region public events

        /// <summary>Raised with an error text.</summary>
        public event Action<string> ErrorMessage;

        #endregion public events

        #region public methods

        /// <summary>Reads the device into the temporary model.</summary>
        public abstract void ReadConfiguration();

        /// <summary>Writes the model to the device.</summary>
        public abstract void WriteConfiguration();

        /// <summary>Takes the data that the script received.</summary>
        public abstract void HandleFeatureDataReceived(string featureName);

        #endregion public methods

        #region protected methods

        /// <summary>Runs the function and reports an exception's message.</summary>
        protected void ExecuteReadWriteFunction(Action function, string featureName)
        {
            try
            {
                function();
            }
            catch (Exception exception)
            {
                InvokeErrorMessage(exception.Message);
            }
        }

        /// <summary>Raises ErrorMessage.</summary>
        protected void InvokeErrorMessage(string message)
        {
            ErrorMessage?.Invoke(message);
        }

        #endregion protected methods
    }

    /// <summary>A data handler that saves and loads configuration file data.</summary>
    public interface IFileDataHandler
    {
        /// <summary>Tells whether the model can be saved.</summary>
        bool IsDataValidForSaving();

        /// <summary>Gets the data to save.</summary>
        FeatureData GetFeatureData(bool allowSaving);

        /// <summary>Makes a view model from loaded data.</summary>
        FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration);
    }

    /// <summary>A feature's configuration file data.</summary>
    public class FeatureData
    {
        #region public constructor

        public FeatureData(string featureId, int? featureIdExtension, int featureVersion)
        {
            FeatureId = featureId;
            FeatureIdExtension = featureIdExtension;
            FeatureVersion = featureVersion;
        }

        #endregion public constructor

        #region public properties

        /// <summary>Gets the feature id.</summary>
        public string FeatureId { get; }

        /// <summary>Gets the feature id extension.</summary>
        public int? FeatureIdExtension { get; }

        /// <summary>Gets the feature version.</summary>
        public int FeatureVersion { get; }

        /// <summary>Gets the items by name.</summary>
        public Dictionary<string, FeatureItemData> ItemData { get; } = new Dictionary<string, FeatureItemData>();

        #endregion public properties
    }

    /// <summary>One named table of feature data.</summary>
    public class FeatureItemData
    {
        #region public properties

        /// <summary>Gets or sets the item name.</summary>
        public string ItemName { get; set; }

        /// <summary>Gets or sets the table.</summary>
        public DataTable FeatureData { get; set; }

        #endregion public properties
    }
}
