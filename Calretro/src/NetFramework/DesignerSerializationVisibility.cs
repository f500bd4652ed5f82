namespace Calretro.NetFramework
{
    using System.ComponentModel;

	/// <include file='doc\DesignerSerializationVisibilityAttribute.uex' path='docs/doc[@for="DesignerSerializationVisibility"]/*' />
	/// <devdoc>
	///    <para>Specifies the visibility a property has to the serialization
	///       engine of a visual designer.</para>
	/// </devdoc>
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum DesignerSerializationVisibility {
        /// <include file='doc\DesignerSerializationVisibilityAttribute.uex' path='docs/doc[@for="DesignerSerializationVisibility.Hidden"]/*' />
        /// <devdoc>
		///    <para>The code generator 
		/// should not generate code for the property.</para>
		/// </devdoc>
		Hidden        = 0,
        /// <include file='doc\DesignerSerializationVisibilityAttribute.uex' path='docs/doc[@for="DesignerSerializationVisibility.Visible"]/*' />
        /// <devdoc>
		/// <para>The code generator 
		/// should generate normal code for the property, including generating statements 
		/// to reset the value of the property.</para>
		/// </devdoc>
		Visible       = 1,
        /// <include file='doc\DesignerSerializationVisibilityAttribute.uex' path='docs/doc[@for="DesignerSerializationVisibility.Content"]/*' />
        /// <devdoc>
		/// <para>The code generator should
		/// generate statements to get the value of the property, and then parse the property 
		/// to generate more statements.</para>
		/// </devdoc>
		Content       = 2
	}
}
