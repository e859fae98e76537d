using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// This is the AloMin script that reads and writes the value through the communication manager
/// </summary>
internal class AloMinFeatureScript : AloMinScript
{
    #region internal constructor

    internal AloMinFeatureScript(ICommunicationManager commManager) : base(commManager)
    {
        // Answers of the devices arrive through the manager's event.
        commManager.MessageReceived += HandleMessage;
    }

    #endregion internal constructor

    #region private methods

    /// <summary>
    /// Sends the node a read request for the value.
    /// </summary>
    protected override void OnValueRead(NetworkNode node)
    {
        CommManager.Send(new CommunicationMessage(node, FeatureSet.AloMin.AloMinValue, ReadWriteStatus.AsyncRead));
    }

    /// <summary>
    /// Stores an answer for the value; every other message is ignored.
    /// </summary>
    protected override void HandleMessage(CommunicationMessage message)
    {
        if (message.ValueName == FeatureSet.AloMin.AloMinValue)
            AddValueRow(message.Value);
    }

    /// <summary>
    /// Sends the node a write request carrying the value.
    /// </summary>
    protected override void OnValueWrite(int value, NetworkNode node)
    {
        CommManager.Send(new CommunicationMessage(node, FeatureSet.AloMin.AloMinValue, ReadWriteStatus.AsyncWrite, value));
    }

    #endregion private methods
}
