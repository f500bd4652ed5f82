/*
 * Declares a converter that turns an object into a requested Type, a TypeCode, or one fixed
 * primitive, string, date or decimal result.
 */
namespace Calretro.NetFramework
{
    using System;

    public interface IFormatterConverter
    {
        /// <summary>
        /// The two Convert overloads choose the target by Type or by TypeCode, while each To method
        /// below has one fixed target.
        /// </summary>
        Object Convert(Object value, Type type);

        Object Convert(Object value, TypeCode typeCode);
        
        bool ToBoolean(Object value);
        
        byte ToByte(Object value);
        
        sbyte ToSByte(Object value);

        short ToInt16(Object value);

        ushort ToUInt16(Object value);

        char ToChar(Object value);

        int ToInt32(Object value);

        uint ToUInt32(Object value);

        long ToInt64(Object value);

        ulong ToUInt64(Object value);

        float ToSingle(Object value);

        double ToDouble(Object value);

        DateTime ToDateTime(Object value);

        Decimal ToDecimal(Object value);

        String ToString(Object value);
    }
}
