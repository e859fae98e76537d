// Stand-in for the host tool's framework: the script base class of FeatureGenerics.Scripts.
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

namespace FeatureGenerics.Scripts
{
    /// <summary>The base of every feature's script: queues device accesses and keeps their results.</summary>
    public abstract class FeatureScript
    {
        #region private fields

        private readonly Queue<(Action action, string featureName, ReadWriteStatus status)> queue = new Queue<(Action, string, ReadWriteStatus)>();

        #endregion private fields

        #region protected constructor

        protected FeatureScript(ICommunicationManager commManager)
        {
            CommManager = commManager;
        }

        #endregion protected constructor

        #region public events

        /// <summary>Raised with the feature name after a queued read has run.</summary>
        public event Action<string> FeatureDataReceived;

        #endregion public events

        #region protected properties

        /// <summary>Gets the communication manager.</summary>
        protected ICommunicationManager CommManager { get; }

        /// <summary>Gets the result tables by feature name.</summary>
        protected Dictionary<string, DataTable> FeatureData { get; } = new Dictionary<string, DataTable>();

        #endregion protected properties

        #region public methods

        /// <summary>Gets the result table of a feature.</summary>
        public DataTable GetData(string featureName)
        {
            return FeatureData[featureName];
        }

        /// <summary>Runs the queued actions in order; called by the host's scheduler.</summary>
        public void ExecuteQueuedActions()
        {
            while (queue.Count > 0)
            {
                var (action, featureName, status) = queue.Dequeue();
                action();
                if (status == ReadWriteStatus.AsyncRead)
                    FeatureDataReceived?.Invoke(featureName);
            }
        }

        #endregion public methods

        #region protected methods

        /// <summary>Queues an action without running it.</summary>
        protected void QueueAction(Action action, string featureName, ReadWriteStatus status, NetworkNode node)
        {
            queue.Enqueue((action, featureName, status));
        }

        #endregion protected methods
    }
}
