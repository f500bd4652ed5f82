namespace Calretro.NetFramework
{
    using System;
    using System.ComponentModel;


    /// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor"]/*' />
    /// <devdoc>
    /// <para>Provides an interface that custom type descriptors can use to 
    /// support type descriptions without returning <see cref='System.Type'/> objects.</para>
    /// </devdoc>
    public interface ICustomTypeDescriptor
	{
		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetAttributes"]/*' />
		/// <devdoc>
		/// <para> Returns the collection of <see cref='Attribute'/> objects for this object.</para>
		/// </devdoc>
		AttributeCollection GetAttributes();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetClassName"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the class name of this object.
		/// </para>
		/// </devdoc>
        string GetClassName();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetComponentName"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the name of this object.
		/// </para>
		/// </devdoc>
		string GetComponentName();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetConverter"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns a type converter for this object.
		/// </para>
		/// </devdoc>
		System.ComponentModel.TypeConverter GetConverter();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetDefaultEvent"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the default event for this object.
		/// </para>
		/// </devdoc>
		EventDescriptor GetDefaultEvent();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetDefaultProperty"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the default property for this object.
		/// </para>
		/// </devdoc>
		PropertyDescriptor GetDefaultProperty();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetEditor"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns an editor of the specified type for this object.
		/// </para>
		/// </devdoc>
		object GetEditor(Type editorBaseType);

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetEvents"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the events for this instance of a component.
		/// </para>
		/// </devdoc>
		EventDescriptorCollection GetEvents();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetEvents1"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the events for this instance of a component
		///    using the attribute array as a filter.
		/// </para>
		/// </devdoc>
		EventDescriptorCollection GetEvents(System.Attribute[] arr);
				
		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetProperties"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the properties for this instance of a component.
		/// </para>
		/// </devdoc>
		PropertyDescriptorCollection GetProperties();

		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetProperties1"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns the properties for this instance of a component using the attribute array as a filter.
		/// </para>
		/// </devdoc>
		PropertyDescriptorCollection GetProperties(Attribute[] arr);
		
		/// <include file='doc\ICustomTypeDescriptor.uex' path='docs/doc[@for="ICustomTypeDescriptor.GetPropertyOwner"]/*' />
		/// <devdoc>
		/// <para>
		///    Returns an owner of the specified property.
		/// </para>
		/// </devdoc>
		object GetPropertyOwner(PropertyDescriptor pd);
	}
}
