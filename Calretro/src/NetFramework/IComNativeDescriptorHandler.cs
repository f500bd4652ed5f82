namespace Calretro.NetFramework
{
    using System;
    using System.ComponentModel;


    /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler"]/*' />
    /// <devdoc>
    /// This interface aggregates several methods into on interface 
    /// for component TypeDescriptorProvider's. Each method is a representation of a 
    /// DefaultTypeDescriptor method.
    /// </devdoc>
    public interface IComNativeDescriptorHandler {

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetAttributes"]/*' />
        /// <devdoc>
        /// <para>Gets a collection of attributes for the specified component</para>
        /// </devdoc>
        AttributeCollection GetAttributes(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetClassName"]/*' />
        /// <devdoc>
        /// <para>Gets the name of the class for the specified component</para>
        /// </devdoc>
        string GetClassName(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetConverter"]/*' />
        /// <devdoc>
        /// <para>Gets the converter for the specified component</para>
        /// </devdoc>
        System.ComponentModel.TypeConverter GetConverter(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetDefaultEvent"]/*' />
        /// <devdoc>
        /// <para>Gets the default event for the specified component</para>
        /// </devdoc>
        EventDescriptor GetDefaultEvent(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetDefaultProperty"]/*' />
        /// <devdoc>
        /// <para>Gets the default property for the specified component</para>
        /// </devdoc>
        PropertyDescriptor GetDefaultProperty(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetEditor"]/*' />
        /// <devdoc>
        /// <para>Gets the editor for the specified component</para>
        /// </devdoc>
        object GetEditor(object component, Type baseEditorType);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetEvents"]/*' />
        /// <devdoc>
        /// <para>Gets the events for the specified component. </para>
        /// </devdoc>
        EventDescriptorCollection GetEvents(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetEvents1"]/*' />
        /// <devdoc>
        /// <para>Gets the events for the specified component. </para>
        /// </devdoc>
        EventDescriptorCollection GetEvents(object component, Attribute[] attributes);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetName"]/*' />
        /// <devdoc>
        /// <para>Gets the name of the specified component.</para>
        /// </devdoc>
        string GetName(object component);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetProperties"]/*' />
        /// <devdoc>
        /// <para>Gets the properties for the specified 
        ///    component.</para>
        /// </devdoc>
        PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetPropertyValue"]/*' />
        /// <devdoc>
        /// <para>Gets the property value for the
        ///    specified component.</para>
        /// </devdoc>
        object GetPropertyValue(object component, int dispid, ref bool success);

        /// <include file='doc\IComNativeDescriptorHandler.uex' path='docs/doc[@for="IComNativeDescriptorHandler.GetPropertyValue1"]/*' />
        /// <devdoc>
        /// <para>Gets the property value for the
        ///    specified component.</para>
        /// </devdoc>
        object GetPropertyValue(object component, string propertyName, ref bool success);
    }
}
