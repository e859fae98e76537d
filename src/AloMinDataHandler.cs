using System.Data;
using FeatureAloMin;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// This class is responsible for the saving and loading of different configurations for the AloMin script
/// </summary>
internal class AloMinDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region public constructor

    public AloMinDataHandler(AloMinViewModel model) : base(model, FeatureSet.AloMin)
    {
    }

    #endregion public constructor

    #region private properties

    /// <summary>
    /// Gets the view model to work with
    /// </summary>
    private AloMinViewModelData VmData => (AloMinViewModelData)Model;

    /// <summary>
    /// Gets the temporary model to work with
    /// </summary>
    private AloMinViewModelData VmTemp => (AloMinViewModelData)TempModel;

    #endregion private properties

    #region public methods

    /// <inheritdoc />
    public override void ReadConfiguration()
    {
        // Script must be an AloMinScript, otherwise this cast throws.
        var aloMinScript = (AloMinScript)Script;
        ExecuteReadWriteFunction(() => aloMinScript.RequestRead(ReadNode), FeatureSet.AloMin.AloMinValue);

    }

    /// <inheritdoc />
    public override void WriteConfiguration()
    {
        var aloMinScript = (AloMinScript)Script;
        // The value is captured now, so later edits to the model do not change what is written.
        var aloMinValue = VmData.AloMinValue.Value;
        ExecuteReadWriteFunction(() => aloMinScript.RequestWrite(aloMinValue, WriteNode), FeatureSet.AloMin.AloMinValue);
    }

    /// <inheritdoc />
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Results go into the temporary model, not the live one.
        var data = Script.GetData(featureName);
        // Assumes at least one row; an empty table would throw here.
        if (featureName == FeatureSet.AloMin.AloMinValue)
            VmTemp.AloMinValue.Value = (int)data.Rows[0][FeatureSet.AloMin.AloMinValue];
    }

    /// <inheritdoc />
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <inheritdoc />
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // create FeatureData object. It is the base container for all the relevant data.
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // check validity of the model before saving
        if (!Model.IsValid)
        {
            // An invalid model still yields an empty FeatureData container, with no items, after
            // the error is reported.
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(errorMessage);
            return featureData;
        }

        // begin to create an ItemData object
        var itemData = new FeatureItemData();

        // define the persistent type of the data
        var dataTable = new DataTable(FeatureSet.AloMin.AloMinValue);
        // The table and column names match the item key so SetFeatureData can read the value back
        // by the same name.
        dataTable.Columns.Add(FeatureSet.AloMin.AloMinValue, typeof(int));

        // store the data in the dataTable
        dataTable.Rows.Add(VmData.AloMinValue.Value);

        // add the data to the ItemData object
        itemData.FeatureData = dataTable;
        // The item name doubles as the dictionary key checked when loading.
        itemData.ItemName = FeatureSet.AloMin.AloMinValue;

        // add the ItemData object to the FeatureData dictionary
        featureData.ItemData.Add(itemData.ItemName, itemData);

        // return all the feature data
        return featureData;
    }

    /// <inheritdoc />
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // check data
        if (!data.ItemData.ContainsKey(FeatureSet.AloMin.AloMinValue))
        {
            // Missing data gives null, leaving the current model untouched.
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(errorMessage);
            return null;
        }

        // clone the model to work with temporarily and only replace the real one if everything succeeds
        var tempViewModel = (AloMinViewModelData)Model.Clone();

        // get the configuration item data
        var configurationItemData = data.ItemData[FeatureSet.AloMin.AloMinValue];
        // Only the first row is read; an empty table or a non-int cell throws.
        tempViewModel.AloMinValue.Value = (int)configurationItemData.FeatureData.Rows[0][FeatureSet.AloMin.AloMinValue];

        // check validity and return view model if valid
        tempViewModel.Validate();
        // Returned even if validation fails, so callers must check validity.
        return tempViewModel;
    }

    #endregion public methods
}
