using System;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// This represents the feature script realization for the AloMin
/// </summary>
internal abstract class AloMinScript : FeatureScript
{
    #region internal constructor

    protected AloMinScript(ICommunicationManager commManager) : base(commManager)
    {
        // One table with a single int column, keyed by the value name, holds the results the
        // subclasses add.
        var table = new System.Data.DataTable(FeatureSet.AloMin.FeatureId);
        table.Columns.Add(FeatureSet.AloMin.AloMinValue, typeof(int));
        FeatureData.Add(FeatureSet.AloMin.AloMinValue, table);
    }

    #endregion internal constructor

    #region public methods

    internal void RequestRead(NetworkNode node)
    {
        // The table is cleared before the read is queued, so the result is added without older rows
        // in front of it and cannot be wiped if the queued action runs at once.
        FeatureData[FeatureSet.AloMin.AloMinValue].Clear();
        QueueAction(() => OnValueRead(node), FeatureSet.AloMin.AloMinValue, ReadWriteStatus.AsyncRead, node);
    }

    internal void RequestWrite(int value, NetworkNode node)
    {
        // Values outside 0 to 100, for example 101 or -1, are rejected before anything is queued.
        if (value > 100 || value < 0)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, nameof(value), "[0-100]"));
        FeatureData[FeatureSet.AloMin.AloMinValue].Clear();
        QueueAction(() => OnValueWrite(value, node), FeatureSet.AloMin.AloMinValue, ReadWriteStatus.AsyncWrite, node);
    }

    #endregion public methods

    #region private methods

    protected abstract void OnValueRead(NetworkNode node);
    protected abstract void HandleMessage(CommunicationMessage message);
    protected abstract void OnValueWrite(int value, NetworkNode node);

    #endregion private methods

    #region protected methods

    /// <summary>
    /// Subclasses call this to store a received value; GetData readers take row 0.
    /// </summary>
    protected void AddValueRow(int value)
    {
        FeatureData[FeatureSet.AloMin.AloMinValue].Rows.Add(value);
    }

    #endregion protected methods
}
