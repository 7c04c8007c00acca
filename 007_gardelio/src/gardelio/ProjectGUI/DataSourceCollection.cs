/*
 * Holds a typed list of SourceInfoDetails on top of CollectionBase and presents each element as
 * its own property through ICustomTypeDescriptor, so a property grid or other TypeDescriptor
 * consumer sees one entry per item. Items go in through the constructor or Add and are always
 * routed through the List view. GetProperties builds a fresh descriptor set from the current count
 * each time it is called. Every other descriptor member defers to the standard TypeDescriptor
 * behaviour for this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace gardelio.ProjectGUI
{
    [TypeConverter(typeof(DataSourceCollectionConverter))]
    public class DataSourceCollection : CollectionBase, ICustomTypeDescriptor
    {
        public DataSourceCollection()
        {
        }

        /// <summary>
        /// Copies the items in enumeration order; a null source throws as soon as the foreach
        /// starts.
        /// </summary>
        public DataSourceCollection(IEnumerable<SourceInfoDetails> source)
        {
            foreach(var item in source)
            {
                List.Add(item);
            }
        }

        /// <summary>
        /// Read-only indexer; an index outside 0..Count-1 throws ArgumentOutOfRangeException. To
        /// replace an item, use Remove and then Add.
        /// </summary>
        public SourceInfoDetails this[int index]
        {
            get
            {
                return ((SourceInfoDetails)(List[index]));
            }
        }

        public void Add(SourceInfoDetails details)
        {
            List.Add(details);
        }

        public void Remove(SourceInfoDetails details)
        {
            // Removes only the first item that compares equal; CollectionBase throws
            // ArgumentException when no item matches.
            List.Remove(details);
        }

        public void Clear()
        {
            List.Clear();
        }

        // Implementation for interface ICustomTypeDescriptor
        public AttributeCollection GetAttributes()
        {
            // Passing true makes TypeDescriptor ignore this object's own ICustomTypeDescriptor, so
            // these calls do not loop back into this class; the same flag is used in the members
            // below.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Create a collection object to hold property descriptors
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Each descriptor receives the collection and a position rather than the item, so the
            // set reflects the count at the time of the call. With three items, it holds
            // descriptors for indexes 0, 1 and 2.
            for (int i = 0; i < List.Count; i++)
            {
                // Create a property descriptor for the item and add to the property descriptor collection
                CollectionPropertyDescriptor pd = new CollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            // return the property descriptor collection
            return pds;
        }

        /// <summary>
        /// The attribute filter is ignored, and every item descriptor is returned.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Calls the GetProperties method above
            return GetProperties();
        }

        /// <summary>
        /// Each item descriptor is defined on the collection, so the collection is the owner for
        /// all of them.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // This instance
            return this;
        }
    }
}
