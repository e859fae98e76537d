// Stand-in for the host tool's communication layer and for the devices of its network: each
// node's values are kept in memory.
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace CommLayer
{
    /// <summary>Sends requests to the devices and hands on their answers.</summary>
    public interface ICommunicationManager
    {
        /// <summary>Raised with a device's answer.</summary>
        event Action<CommunicationMessage> MessageReceived;

        /// <summary>Sends a request to a device.</summary>
        void Send(CommunicationMessage message);
    }

    /// <summary>A request to a device, or its answer.</summary>
    public class CommunicationMessage
    {
        #region public constructor

        public CommunicationMessage(NetworkNode node, string valueName, ReadWriteStatus status, int value = 0)
        {
            Node = node;
            ValueName = valueName;
            Status = status;
            Value = value;
        }

        #endregion public constructor

        #region public properties

        /// <summary>Gets the device.</summary>
        public NetworkNode Node { get; }

        /// <summary>Gets the name of the value.</summary>
        public string ValueName { get; }

        /// <summary>Gets whether the value is read or written.</summary>
        public ReadWriteStatus Status { get; }

        /// <summary>Gets the value.</summary>
        public int Value { get; }

        #endregion public properties
    }

    /// <summary>The device network: stores written values and answers reads with them.</summary>
    public class CommunicationManager : ICommunicationManager
    {
        #region private fields

        private readonly Dictionary<(string, string), int> deviceValues = new Dictionary<(string, string), int>();

        #endregion private fields

        #region public events

        /// <inheritdoc />
        public event Action<CommunicationMessage> MessageReceived;

        #endregion public events

        #region public methods

        /// <inheritdoc />
        public void Send(CommunicationMessage message)
        {
            var key = (message.Node.Name, message.ValueName);
            if (message.Status == ReadWriteStatus.AsyncWrite)
            {
                deviceValues[key] = message.Value;
                return;
            }
            deviceValues.TryGetValue(key, out var value);
            MessageReceived?.Invoke(new CommunicationMessage(message.Node, message.ValueName, ReadWriteStatus.AsyncRead, value));
        }

        #endregion public methods
    }
}
