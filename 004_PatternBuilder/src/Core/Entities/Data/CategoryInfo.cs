/*
 * Holds the data for one category definition as plain settable fields, plus an Attributes
 * dictionary keyed by Guid that each new instance creates empty. CategoryScore wraps an instance
 * and reads most of these values through its own read-only properties.
 */
using System;
using System.Collections.Generic;
namespace PatternBuilder.Core.Entities.Data
{ 
	public class CategoryInfo
	{
		public CategoryInfo() { }

		private Guid _definitionId;
		/// <summary>
		/// Nullable, so having no parent is kept apart from any Guid value.
		/// </summary>
		private Guid? _parentDefinitionId;
		private string _definitionName;
		private bool _isDisabled;
		private string _categoryPath;
		/// <summary>
		/// Declared short like the three counters below, so each can hold at most 32767.
		/// </summary>
		private short _totalCategoryWeight;
		private short _totalAttributesCount;
		private short _requiredAttributesCount;
		private short _primaryAttributesCount;
		/// <summary>
		/// A public field rather than a property; it is never null unless a caller reassigns it.
		/// </summary>
		public Dictionary<Guid, PropertyInfo> Attributes = new Dictionary<Guid, PropertyInfo>();

		public Guid DefinitionId
		{
			get { return _definitionId; }
			set
			{
				_definitionId = value;
			}
		}

		public Guid? ParentDefinitionId
		{
			get { return _parentDefinitionId; }
			set
			{
				_parentDefinitionId = value;
			}
		}

		public string DefinitionName
		{
			get { return _definitionName; }
			set
			{
				_definitionName = value;
			}
		}

		public bool IsDisabled
		{
			get { return _isDisabled; }
			set
			{
				_isDisabled = value;
			}
		}

		public string CategoryPath
		{
			get { return _categoryPath; }
			set
			{
				_categoryPath = value;
			}
		}

		public string[] CategoryPathArray
		{
			get
			{
				// Splits on "/" and drops empty pieces, so "/A/B/" gives ["A","B"] and "" gives an
				// empty array; it throws if CategoryPath was never set.
				return CategoryPath.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		public short TotalCategoryWeight
		{
			get { return _totalCategoryWeight; }
			set
			{
				_totalCategoryWeight = value;
			}
		}

		public short TotalAttributesCount
		{
			get { return _totalAttributesCount; }
			set
			{
				_totalAttributesCount = value;
			}
		}

		public short RequiredAttributesCount
		{
			get { return _requiredAttributesCount; }
			set
			{
				_requiredAttributesCount = value;
			}
		}

		public short PrimaryAttributesCount
		{
			get { return _primaryAttributesCount; }
			set
			{
				_primaryAttributesCount = value;
			}
		}
    }
} 
