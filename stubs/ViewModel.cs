// Stand-in for the host tool's framework: the view model base classes of FeatureGenerics.ViewModel.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureGenerics.ViewModel
{
    /// <summary>Event data of a changed parameter.</summary>
    public class ParameterChangedEventArgs : EventArgs
    {
    }

    /// <summary>A parameter of a view model.</summary>
    public abstract class Parameter
    {
        #region protected constructor

        protected Parameter(string name, string readableName)
        {
            Name = name;
            ReadableName = readableName;
        }

        #endregion protected constructor

        #region public properties

        /// <summary>Gets the name.</summary>
        public string Name { get; }

        /// <summary>Gets the name shown to the user.</summary>
        public string ReadableName { get; }

        /// <summary>Gets or sets the unit.</summary>
        public string Unit { get; set; }

        /// <summary>Gets whether the value is valid.</summary>
        public abstract bool IsValid { get; }

        #endregion public properties

        #region public events

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler<ParameterChangedEventArgs> Changed;

        #endregion public events

        #region internal methods

        /// <summary>Tells whether the other parameter holds the same value.</summary>
        internal abstract bool HasSameValue(Parameter other);

        /// <summary>Copies the value and the limits of the other parameter.</summary>
        internal abstract void CopyFrom(Parameter other);

        #endregion internal methods

        #region protected methods

        /// <summary>Raises Changed.</summary>
        protected void OnChanged()
        {
            Changed?.Invoke(this, new ParameterChangedEventArgs());
        }

        #endregion protected methods
    }

    /// <summary>A parameter with a value of type T within Min and Max.</summary>
    public class Parameter<T> : Parameter where T : IComparable<T>
    {
        #region private fields

        private T value;

        #endregion private fields

        #region public constructor

        public Parameter(string name, string readableName) : base(name, readableName)
        {
        }

        #endregion public constructor

        #region public properties

        /// <summary>Gets or sets the value; a different value raises Changed.</summary>
        public T Value
        {
            get => value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                    return;
                this.value = value;
                OnChanged();
            }
        }

        /// <summary>Gets or sets the lowest valid value.</summary>
        public T Min { get; set; }

        /// <summary>Gets or sets the highest valid value.</summary>
        public T Max { get; set; }

        /// <inheritdoc />
        public override bool IsValid => Min.CompareTo(Value) <= 0 && Value.CompareTo(Max) <= 0;

        #endregion public properties

        #region internal methods

        /// <inheritdoc />
        internal override bool HasSameValue(Parameter other)
        {
            return other is Parameter<T> parameter && EqualityComparer<T>.Default.Equals(Value, parameter.Value);
        }

        /// <inheritdoc />
        internal override void CopyFrom(Parameter other)
        {
            var parameter = (Parameter<T>)other;
            Min = parameter.Min;
            Max = parameter.Max;
            Value = parameter.Value;
        }

        #endregion internal methods
    }

    /// <summary>The base of every feature's view model.</summary>
    public abstract class FeatureViewModel
    {
        #region protected constructor

        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            FeatureId = featureId;
            ReadableName = readableName;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        #endregion protected constructor

        #region public properties

        /// <summary>Gets the feature id.</summary>
        public string FeatureId { get; }

        /// <summary>Gets the name shown to the user.</summary>
        public string ReadableName { get; }

        /// <summary>Gets the feature version.</summary>
        public int FeatureVersion { get; }

        /// <summary>Gets the feature id extension.</summary>
        public int? FeatureIdExtension { get; }

        /// <summary>Gets the parameters by name.</summary>
        public Dictionary<string, Parameter> Parameters { get; protected set; }

        /// <summary>Gets whether every parameter was valid at the last validation.</summary>
        public bool IsValid { get; private set; } = true;

        /// <summary>Gets or sets whether parameter changes raise events.</summary>
        public bool FireEvents { get; set; } = true;

        #endregion public properties

        #region public events

        /// <summary>Raised when the view model changes; the flag tells whether a parameter edit caused it.</summary>
        public event Action<bool> ViewModelChanged;

        #endregion public events

        #region public methods

        /// <summary>Creates the parameter dictionary.</summary>
        public abstract void InitializeParameterDictionary();

        /// <summary>Creates a copy of this view model.</summary>
        public abstract object Clone();

        /// <summary>Tests if the given view model equals this one.</summary>
        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>Copies the values and limits of the given model's parameters by key, then validates.</summary>
        public virtual void Copy(FeatureViewModel model)
        {
            foreach (var pair in model.Parameters)
                Parameters[pair.Key].CopyFrom(pair.Value);
            Validate();
        }

        /// <summary>Sets IsValid from the parameters.</summary>
        public void Validate()
        {
            IsValid = Parameters.Values.All(parameter => parameter.IsValid);
        }

        #endregion public methods

        #region protected methods

        /// <summary>Compares every parameter's value when compareConfiguration is set.</summary>
        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!compareConfiguration)
                return true;
            return Parameters.All(pair => other.Parameters.TryGetValue(pair.Key, out var parameter) && pair.Value.HasSameValue(parameter));
        }

        /// <summary>Attaches ParameterChanged to every parameter.</summary>
        protected void SubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
                parameter.Changed += ParameterChanged;
        }

        /// <summary>Detaches ParameterChanged from every parameter.</summary>
        protected void UnsubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
                parameter.Changed -= ParameterChanged;
        }

        /// <summary>Validates and raises ViewModelChanged.</summary>
        protected virtual void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            Validate();
            InvokeViewModelChanged(true);
        }

        /// <summary>Raises ViewModelChanged.</summary>
        protected void InvokeViewModelChanged(bool byParameter)
        {
            ViewModelChanged?.Invoke(byParameter);
        }

        #endregion protected methods
    }
}
