/*
 * Attribute naming an editor type and the base type it is used as, stored as type-name strings,
 * and several may be put on one target. Equality and hashing go by those names.
 */
namespace Calretro.NetFramework
{
    using System;

    [
    AttributeUsage(
        AttributeTargets.All,
        AllowMultiple = true)
    ]
    public sealed class EditorAttribute : Attribute
    {
        private string typeName;
        private string baseTypeName;

        /// <summary>
        /// 指定默认编辑器
        /// </summary>
        public EditorAttribute()
        {
            // The default constructor leaves baseTypeName null, while typeName is the empty
            // string.
            typeName = string.Empty;
        }

        /// <summary>
        /// 指定编辑器类型
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="baseTypeName"></param>
        public EditorAttribute(string typeName, string baseTypeName)
        {
            this.typeName = typeName;
            this.baseTypeName = baseTypeName;
        }

        /// <summary>
        /// 指定编辑器类型
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="baseType"></param>
        public EditorAttribute(string typeName, Type baseType)
        {
            this.typeName = typeName;
            // AssemblyQualifiedName is read from the Type arguments, so passing null throws
            // NullReferenceException.
            this.baseTypeName = baseType.AssemblyQualifiedName;
        }

        /// <summary>
        /// 指定编辑器类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="baseType"></param>
        public EditorAttribute(Type type, Type baseType)
        {
            this.typeName = type.AssemblyQualifiedName;
            this.baseTypeName = baseType.AssemblyQualifiedName;
        }

        public string EditorBaseTypeName
        {
            get { return baseTypeName; }
        }

        public string EditorTypeName
        {
            get { return typeName; }
        }

        public object TypeId
        {
            get
            {
                // Returns the runtime type, so every instance of this attribute shares one TypeId.
                return GetType();
            }
        }

        public override bool Equals(object obj)
        {
            EditorAttribute attr = obj as EditorAttribute;
            if (attr != null)
            {
                // String == is ordinal, so names that differ only in case are not equal.
                return this.typeName == attr.typeName && this.baseTypeName == attr.baseTypeName;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Only typeName is hashed, and Equals also requires it to match, so equal attributes
            // get equal hashes; a null typeName hashes to 0.
            if (typeName != null)
            {
                return typeName.GetHashCode();
            }
            return 0;
        }
    }
}
