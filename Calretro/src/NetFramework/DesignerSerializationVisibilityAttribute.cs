namespace Calretro.NetFramework
{
	/// <summary>
	/// Indicates whether an object is visible to a visual designer that supports complex
	/// object graphs and hierarchical serialization, and how the object is to be serialized.
	/// This class cannot be inherited.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property)]
	public sealed class DesignerSerializationVisibilityAttribute : System.Attribute
	{

		/// <summary>
		/// Gets an instance of <see cref='DesignerSerializationVisibilityAttribute'/>
		/// with <see cref='DesignerSerializationVisibility.Content'/>
		/// value. This static field is read-only.
		/// </summary>
		public static readonly DesignerSerializationVisibilityAttribute Content = new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content);

		/// <summary>
		/// Gets an instance of <see cref='DesignerSerializationVisibilityAttribute'/>
		/// with <see cref='DesignerSerializationVisibility.Hidden'/>
		/// value. This static field is read-only.
		/// </summary>
		public static readonly DesignerSerializationVisibilityAttribute Hidden = new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden);

		/// <summary>
		/// Gets an instance of <see cref='DesignerSerializationVisibilityAttribute'/>
		/// with <see cref='DesignerSerializationVisibility.Visible'/>
		/// value. This static field is read-only.
		/// </summary>
		public static readonly DesignerSerializationVisibilityAttribute Visible = new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible);

		/// <summary>
		/// Gets an instance of <see cref='DesignerSerializationVisibilityAttribute'/>
		/// with <see cref='DesignerSerializationVisibility.Visible'/>
		/// value. This static field is read-only.
		/// </summary>
		public static readonly DesignerSerializationVisibilityAttribute Default = DesignerSerializationVisibilityAttribute.Visible;

		/// <summary>
		/// This is the only state. Equals and GetHashCode both use it alone, so two instances with
		/// the same visibility count as equal in collections.
		/// </summary>
		DesignerSerializationVisibility vis;
		/// <summary>
		/// Initializes a new instance of the <see cref='DesignerSerializationVisibilityAttribute'/> class.
		/// </summary>
		public DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility vis)
		{
			this.vis = vis;
		}

		/// <summary>
		/// Gets the <see cref='DesignerSerializationVisibility'/>
		/// value for this attribute.
		/// </summary>
		public DesignerSerializationVisibility Visibility
		{
			get { return this.vis; }
		}

		/// <summary>
		/// Determines if this attribute is equal to another object.  Attributes
		/// must override this to ensure that they work correctly when put into collections.
		/// </summary>
		/// <param name="obj">The object to check for equality.  </param>
		/// <returns>true if the objects are the same; false otherwise.</returns>
		public override bool Equals(object obj)
		{
			DesignerSerializationVisibilityAttribute attr = obj as DesignerSerializationVisibilityAttribute;
			if (attr != null)
			{
				// Value equality lets AttributeCollection.Contains, which goes through Equals,
				// match a separate instance that has the same visibility.
				return attr.vis == this.vis;
			}
			return false;
		}


		/// <summary>
		/// Provides a hashcode for this object. To ensure that collections work correctly,
		/// attributes must override this to provide a hash code consistent with their notion
		/// of equality.
		/// </summary>
		/// <returns>An integer that can be used as a hash code for this object.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the visibility alone, so it stays consistent with Equals.
			return this.vis.GetHashCode();
		}

		/// <summary>
		/// Determines if this attribute is the default.
		/// </summary>
		/// <returns>true if the attribute is the default; otherwise, false.</returns>
		public bool IsDefaultAttribute()
		{
			// Must agree with Default, which is the Visible instance. AttributeCollection returns
			// that public static Default field when a lookup by type finds nothing.
			return this.vis == DesignerSerializationVisibility.Visible;
		}
	}
}
