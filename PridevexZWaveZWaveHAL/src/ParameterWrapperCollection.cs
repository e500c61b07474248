/*
 * Named collection of ParamValue items that presents each item as its own property to
 * TypeDescriptor-based consumers such as a property grid. GetProperties builds one
 * ParameterWrapperCollectionPropertyDescriptor per index. The other descriptor members defer to
 * the default TypeDescriptor data for this object. ToParamValueList copies the items back out as a
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.ZWaveHAL {
    public class ParameterWrapperCollection : CollectionBase, ICustomTypeDescriptor {
        private string mName;

        public ParameterWrapperCollection() : base() { }
        /// <summary>
        /// A null list throws when it is enumerated.
        /// </summary>
        public ParameterWrapperCollection(List<ParamValue> arr) {
            foreach (ParamValue parameterWrapper in arr) {
                Add(parameterWrapper);
            }
        }
        public ParameterWrapperCollection(List<ParamValue> arr, string name):this(arr) {
            Name = name;
        }

        public string Name {
            get {
                return mName;
            }
            set {
                mName = value;
            }
        }

        public void Add(ParamValue parameterWrapper) {
            base.List.Add(parameterWrapper);
        }
        public void Remove(ParamValue parameterWrapper) {
            base.List.Remove(parameterWrapper);
        }
        public void Sort() {
        }

        public ParamValue this[int index] {
            get { return (ParamValue)base.List[index]; }
        }

        #region ICustomTypeDescriptor interface

        /// <summary>
        /// Passing true for noCustomTypeDesc makes TypeDescriptor ignore this class's own
        /// ICustomTypeDescriptor implementation, which keeps these calls from recursing back into
        /// themselves.
        /// </summary>
        public AttributeCollection GetAttributes() {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public string GetClassName() {
            return TypeDescriptor.GetClassName(this, true);
        }
        public string GetComponentName() {
            return TypeDescriptor.GetComponentName(this, true);
        }
        public TypeConverter GetConverter() {
            return TypeDescriptor.GetConverter(this, true);
        }
        public EventDescriptor GetDefaultEvent() {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public PropertyDescriptor GetDefaultProperty() {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        public object GetEditor(Type editorBaseType) {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        public EventDescriptorCollection GetEvents() {
            return TypeDescriptor.GetEvents(this, true);
        }
        /// <summary>
        /// The attribute filter is ignored, and every item is returned.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
            return GetProperties();
        }
        /// <summary>
        /// Built fresh on every call from the current count, with each descriptor given this
        /// collection and an item index. An empty collection yields no properties.
        /// </summary>
        public PropertyDescriptorCollection GetProperties() {
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
            for (int i = 0; i < base.List.Count; i++) {
                ParameterWrapperCollectionPropertyDescriptor pd =
                    new ParameterWrapperCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            return pds;
        }
        public object GetPropertyOwner(PropertyDescriptor propertyDescriptor) {
            return this;
        }
        #endregion
        /// <summary>
        /// Returns Name, which is null unless one was set.
        /// </summary>
        public override string ToString() {
            return Name;
        }
        /// <summary>
        /// Returns a new list, so adding to or removing from it leaves the collection unchanged.
        /// </summary>
        public List<ParamValue> ToParamValueList(){
            List<ParamValue> retVal = new List<ParamValue>();

            foreach (ParamValue value in this) {
                retVal.Add(value);
            }

            return retVal;
        }
    }
}
