// Stand-in for WCF RIA Services' Entity: keeps the loaded values and validates each new one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        private bool deserializing;
        private Dictionary<PropertyInfo, object> loadedValues;

        public event PropertyChangedEventHandler PropertyChanged;

        internal bool HasChanges
        {
            get { return loadedValues != null && loadedValues.Any(loaded => !Equals(loaded.Key.GetValue(this), loaded.Value)); }
        }

        /// <summary>
        /// Abstract in this stub, so every entity must supply a key; in RIA Services it is virtual.
        /// </summary>
        public abstract object GetIdentity();

        internal void RejectChanges()
        {
            if (loadedValues == null)
            {
                return;
            }
            foreach (KeyValuePair<PropertyInfo, object> loaded in loadedValues)
            {
                loaded.Key.SetValue(this, loaded.Value);
            }
            loadedValues = null;
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (loadedValues == null && !deserializing)
            {
                loadedValues = GetType().GetProperties()
                    .Where(property => property.IsDefined(typeof(DataMemberAttribute), true))
                    .ToDictionary(property => property, property => property.GetValue(this));
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void ValidateProperty(string propertyName, object value)
        {
            if (!deserializing)
            {
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
            }
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            deserializing = false;
        }
    }
}

namespace System.ComponentModel.DataAnnotations
{
    /// <summary>
    /// Marks a member whose original value goes back to the server with the changes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}
