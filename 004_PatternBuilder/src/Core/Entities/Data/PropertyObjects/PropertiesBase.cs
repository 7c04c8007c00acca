/*
 * Stores property values by name in one dictionary and raises PropertyChanged whenever a value is
 * added or replaced, so derived classes can route their properties through GetValue and SetValue.
 */
using System;
using System.Collections.Generic;

namespace PatternBuilder.Core.Entities.Data.PropertyObjects
{ 
	public class PropertiesBase
	{
		readonly Dictionary<string, object> propertyValues = new Dictionary<string, object>();

		public PropertiesBase() { }

		protected T GetValue<T>(string name)
		{
			// Unset names return default(T); a stored value of another type throws
			// InvalidCastException on the cast.
			if (!propertyValues.ContainsKey(name))
				return default(T);
			return (T)propertyValues[name];
		}

		protected void SetValue(string name, object value)
		{
			if (!propertyValues.ContainsKey(name))
			{
				propertyValues.Add(name, value);
				OnPropertyChanged();
			}
			else
			{
				// Compares object references, so two separately boxed equal ints count as
				// different and still raise the event.
				if (propertyValues[name] == value)
					return;
				propertyValues[name] = value;
				OnPropertyChanged();
			}            
		}

		#region OnPropertyChanged
		public event EventHandler PropertyChanged;

		private void OnPropertyChanged()
		{
			if (PropertyChanged != null)
			{
				// Passes EventArgs.Empty, so handlers learn that something changed but not which
				// name.
				PropertyChanged(this, EventArgs.Empty);
			}
		}
		#endregion OnPropertyChanged
	}
} 
