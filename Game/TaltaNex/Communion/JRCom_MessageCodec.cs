/*
 * Converts messages to and from bytes by reflection. Each public field tagged JRCom_Field is
 * written in ascending fieldIndex order: primitives through BitConverter, strings zero-terminated,
 * byte arrays at a fixed length, lists as an int count followed by their items, and nested classes
 * inline. serializeMessage writes the 28-byte header and then the body, which is DES-encrypted
 * when the body class's JRCom_Message attribute sets encrypt. A receiver calls deserializeHead
 * first, then uses its code to call deserializeBody with the body's offset and size. The DES
 * transforms are built once in the constructor and shared by every call.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Linq;
using System.Collections;

namespace TaltaNex.Communion
{
    public class JRCom_MessageCodec
    {
        /// <summary>
        /// Both transforms come from one DES setup and are reused for every message. ECB without
        /// padding means every input must be a whole number of 8-byte blocks.
        /// </summary>
        private ICryptoTransform m_EncrytoTransform;
        private ICryptoTransform m_DecrytoTransform;

        /// <summary>
        /// Resolves a header code to the body Type in deserializeBody.
        /// </summary>
        private JRCom_MessageRecognizer m_Recognizer;
        public JRCom_MessageCodec(JRCom_MessageRecognizer recognizer, bool isDevBuild)
        {
            m_Recognizer = recognizer;

            // Dev and release builds pick different fixed keys, so an encrypted body only decodes
            // correctly on a peer built the same way.
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            if (isDevBuild)
            {
                DES.Key = Encoding.UTF8.GetBytes("DEVKEY__");
            }
            else
            {
                DES.Key = Encoding.UTF8.GetBytes("RELKEY__");
            }
            // No padding mode is set, so serializeMessage pads plaintext to 8-byte blocks itself,
            // and decrypted output keeps that zero padding.
            DES.Mode = CipherMode.ECB;
            DES.Padding = PaddingMode.None;
            m_EncrytoTransform = DES.CreateEncryptor();
            m_DecrytoTransform = DES.CreateDecryptor();
        }

        /// <summary>
        /// Writes the header and body into the caller's sendDataArray from index 0 and returns the
        /// bytes used. The buffer is only size-checked, not cleared, so bytes past the returned
        /// length keep whatever they held.
        /// </summary>
        public int serializeMessage(JRCom_Message package, ref byte[] sendDataArray)
        {
            try
            {
                package.head.length = 28; //包头
                // The length field starts at the 28-byte header size and grows by the final
                // (padded, maybe encrypted) body size before the header is serialized, so the
                // written length covers header plus body.
                byte[] body = null;
                if (package.message != null)
                {
                    serializeObject(package.message, out body);
                    // The body class must carry JRCom_MessageAttribute, because the first entry is
                    // cast without a check. Its encrypt flag decides encryption.
                    object[] customAttributes = package.message.GetType().GetCustomAttributes(typeof(JRCom_MessageAttribute), true);
                    if(((JRCom_MessageAttribute)customAttributes[0]).encrypt)
                    {
                        // Zero-pads the body to the next multiple of 8. For example, a 13-byte
                        // body gives ceil(13/8) = 2 blocks, so 16 bytes, with 3 trailing zeros.
                        byte[] toBuf = new byte[(int)Math.Ceiling((double)body.Length / 8) * 8];
                        Array.Copy(body, 0, toBuf, 0, body.Length);
                        body = m_EncrytoTransform.TransformFinalBlock(toBuf, 0, toBuf.Length);
                    }

                    package.head.length += body.Length;
                }

                // The size check runs before any copy, so an undersized buffer throws without
                // partial writes.
                if (package.head.length > sendDataArray.Length)
                {
                    throw new Exception("package.head.length is large than send buffer:" + sendDataArray.Length);
                }
                byte[] headBytes = null;
                // The header is serialized only now, so the computed length goes into its bytes.
                // headBytes is 28 bytes, and the body is copied right after it.
                serializeObject(package.head, out headBytes);
                Array.Copy(headBytes, 0, sendDataArray, 0, headBytes.Length);
                if (body != null)
                {
                    Array.Copy(body, 0, sendDataArray, headBytes.Length, body.Length);
                }
                return package.head.length;
            }
            catch (Exception e)
            {
                // Failures are rethrown as a plain Exception carrying the message type and
                // original text. The inner exception is not attached.
                throw new Exception("serialize message " + package.message.GetType() + " fail:" + e.Message);
            }
        }

        /// <summary>
        /// Parses a header at offset. It throws before reading if fewer than 28 bytes remain after
        /// offset.
        /// </summary>
        public void deserializeHead(byte[] buff, int offset, out JRCom_MessageHead head)
        {
            head = null;
            try
            {
                if (offset + 28 > buff.Length)
                {
                    throw new Exception("deserialize head length error");
                }
                object obj;
                deserializeObject(buff, offset, typeof(JRCom_MessageHead), out obj);
                head = (JRCom_MessageHead)obj;
            }
            catch (Exception e)
            {
                throw new Exception("deserialize head fail:" + e.Message);
            }
        }

        /// <summary>
        /// For encrypted types, exactly size bytes from offset are decrypted into a new array, so
        /// size must be the 8-byte-aligned body length, and parsing starts at 0. Unencrypted bodies
        /// are parsed in place from offset.
        /// </summary>
        public void deserializeBody(byte[] buff, int offset, int size, int messageCode, out object body)
        {
            body = null;

            // This call sits outside the try, so recognizer exceptions reach the caller unwrapped,
            // and the catch below always has bodyType to report.
            Type bodyType = m_Recognizer.recognizClassByCode(messageCode);
            try
            {
                byte[] decodedBuff = buff;
                object[] customAttributes = bodyType.GetCustomAttributes(typeof(JRCom_MessageAttribute), true);
                if (((JRCom_MessageAttribute)customAttributes[0]).encrypt)
                {
                    // Zero padding added at encryption stays at the end of decodedBuff. It is not
                    // read, because parsing stops once every field is filled.
                    decodedBuff = m_DecrytoTransform.TransformFinalBlock(buff, offset, size);
                    deserializeObject(decodedBuff, 0, bodyType, out body);
                }
                else
                {
                    deserializeObject(decodedBuff, offset, bodyType, out body);
                }

            }
            catch (Exception e)
            {
                // Unlike the other wrappers, this message keeps the original source and stack
                // trace text.
                throw new Exception("deserialize " + bodyType + " Body fail:" + e.Source + "\n" + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Recursively flattens obj into bytes. Fields without JRCom_Field are skipped. Value types
        /// that are neither primitive nor handled here, such as enums or structs, match no branch
        /// and add nothing.
        /// </summary>
        private void serializeObject(object obj, out byte[] serializedBuffer)
        {
            //记录用来排序的中间结构
            List<TempField> tempFields = new List<TempField>();
            // GetFields returns public fields in no guaranteed order, which is why the fields are
            // sorted by fieldIndex before encoding.
            FieldInfo[] fieldInfoArray = obj.GetType().GetFields();
            foreach (FieldInfo fieldInfo in fieldInfoArray)
            {
                object[] attribArray = fieldInfo.GetCustomAttributes(typeof(JRCom_FieldAttribute), true);
                if (attribArray != null && attribArray.Length > 0 && attribArray[0] is JRCom_FieldAttribute)
                {
                    JRCom_FieldAttribute fieldAttribute = (JRCom_FieldAttribute)attribArray[0];
                    TempField tempField = new TempField();
                    tempField.attrib = fieldAttribute;
                    tempField.fieldInfo = fieldInfo;
                    tempFields.Add(tempField);
                }
            }
            //排序
            tempFields.Sort(new TempFieldComparer());
            //开始序列化
            List<byte> objBytes = new List<byte>();
            // After sorting, the byte layout depends only on fieldIndex. Fields sharing an index
            // have no defined relative order, since List.Sort is not stable.
            for (int i = 0; i < tempFields.Count; i++)
            {
                TempField tempField = tempFields[i];
                // byte, short, int, long, float, double, string and byte[] values are encoded by
                // primitiveObject2Buffer.
                if (tempField.fieldInfo.FieldType.IsPrimitive
                    || tempField.fieldInfo.FieldType == typeof(string)
                    || tempField.fieldInfo.FieldType == typeof(Byte[]))//基本数据类型
                {
                    byte[] bytes;
                    primitiveObject2Buffer(tempField.fieldInfo.GetValue(obj), tempField, out bytes);
                    objBytes.AddRange(bytes);
                }
                else if (tempField.fieldInfo.FieldType == typeof(List<Int32>) || tempField.fieldInfo.FieldType == typeof(List<int>))
                {
                    // List<int> becomes a 4-byte count, then 4 bytes per item. For example, {7, 9}
                    // takes 4 + 2×4 = 12 bytes.
                    List<byte> subBytes = new List<byte>();
                    List<Int32> fieldList = (List<Int32>)tempField.fieldInfo.GetValue(obj);
                    byte[] tmpBytes = BitConverter.GetBytes(fieldList.Count);//长度
                    subBytes.AddRange(tmpBytes);
                    foreach (Int32 value in fieldList)
                    {
                        byte[] bytes = BitConverter.GetBytes(value);
                        subBytes.AddRange(bytes);
                    }

                    objBytes.AddRange(subBytes);
                }
                else if (tempField.fieldInfo.FieldType.IsGenericType
                    && tempField.fieldInfo.FieldType.GetGenericTypeDefinition() == typeof(List<>))//泛型类型
                {
                    List<byte> subBytes = new List<byte>();
                    // Any other List<T> is written as a count, then each item serialized through
                    // its own JRCom_Field fields, with no per-item length.
                    IList fieldList = (IList)tempField.fieldInfo.GetValue(obj);
                    byte[] tmpBytes = BitConverter.GetBytes(fieldList.Count);//长度
                    subBytes.AddRange(tmpBytes);
                    foreach (var value in fieldList)
                    {
                        byte[] bytes;
                        serializeObject(value, out bytes);
                        subBytes.AddRange(bytes);
                    }

                    objBytes.AddRange(subBytes);
                }
                else if (tempField.fieldInfo.FieldType.IsClass)
                {
                    byte[] bytes;
                    // A nested class is written inline with no length or null marker, so the
                    // reader must know its type to find where it ends.
                    serializeObject(tempField.fieldInfo.GetValue(obj), out bytes);
                    objBytes.AddRange(bytes);
                }
            }

            serializedBuffer = objBytes.ToArray();
        }

        /// <summary>
        /// Reads fields in the same fieldIndex order as serializeObject, starting at offset. It
        /// returns the offset just past the last byte consumed, so list and nested-class callers
        /// can continue from there.
        /// </summary>
        private int deserializeObject(byte[] array, int offset, Type type, out object obj)
        {
            //记录用来排序的中间结构
            List<TempField> tempFields = new List<TempField>();
            FieldInfo[] fieldInfoArray = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfoArray)
            {
                object[] attribArray = fieldInfo.GetCustomAttributes(typeof(JRCom_FieldAttribute), true);
                if (attribArray != null && attribArray.Length > 0 && attribArray.Length > 0 && attribArray[0] is JRCom_FieldAttribute)
                {
                    JRCom_FieldAttribute fieldAttribute = (JRCom_FieldAttribute)attribArray[0];
                    TempField tempField = new TempField();
                    tempField.attrib = fieldAttribute;
                    tempField.fieldInfo = fieldInfo;
                    tempFields.Add(tempField);
                }
            }
            //排序
            tempFields.Sort(new TempFieldComparer());

            // Activator.CreateInstance needs a public parameterless constructor on type.
            obj = Activator.CreateInstance(type);
            for (int i = 0; i < tempFields.Count; i++)
            {
                TempField tempField = tempFields[i];
                if (tempField.fieldInfo.FieldType.IsPrimitive
                    || tempField.fieldInfo.FieldType == typeof(string)
                    || tempField.fieldInfo.FieldType == typeof(Byte[]))//基本数据类型
                {
                    object value;
                    // The primitive reader returns the bytes consumed, which are added to offset.
                    // The recursive branches return the new offset itself, which replaces it.
                    offset += buffer2PrimitiveObject(array, offset, tempField, out value);
                    tempField.fieldInfo.SetValue(obj, value);
                }
                else if (tempField.fieldInfo.FieldType == typeof(List<Int32>))
                {
                    // For example, a count of 2 at offset 10 reads items at 14 and 18 and leaves
                    // offset at 22.
                    int count = BitConverter.ToInt32(array, offset);//长度
                    offset += 4;
                    List<Int32> value = new List<Int32>();
                    for (int idx = 0; idx < count; idx++, offset += 4)
                    {
                        value.Add(BitConverter.ToInt32(array, offset));
                    }
                    tempField.fieldInfo.SetValue(obj, value);
                }
                else if (tempField.fieldInfo.FieldType.IsGenericType
                    && tempField.fieldInfo.FieldType.GetGenericTypeDefinition() == typeof(List<>))//泛型类型
                {
                    int count = BitConverter.ToInt32(array, offset);
                    offset += 4;
                    Type[] genericTypeArray = tempField.fieldInfo.FieldType.GetGenericArguments();
                    // Builds a concrete List<T> from the field's element type, so SetValue
                    // receives the field's exact type.
                    Type t = typeof(List<>).MakeGenericType(new Type[] { genericTypeArray[0] });
                    IList value = (IList)Activator.CreateInstance(t);
                    for (int idx = 0; idx < count; idx++)
                    {
                        object subObject;
                        // Each element is read as an object of type T, starting where the previous
                        // one ended.
                        offset = deserializeObject(array, offset, genericTypeArray[0], out subObject);
                        value.Add(subObject);
                    }
                    tempField.fieldInfo.SetValue(obj, value);
                }
                else if (tempField.fieldInfo.FieldType.IsClass)
                {
                    object value;
                    offset = deserializeObject(array, offset, tempField.fieldInfo.FieldType, out value);
                    tempField.fieldInfo.SetValue(obj, value);
                }
            }

            return offset;
        }

        /// <summary>
        /// Encodes one field value and returns its byte count. A type not listed here leaves array
        /// null and returns 0.
        /// </summary>
        private int primitiveObject2Buffer(object obj, TempField field, out byte[] array)
        {
            array = null;
            try
            {
                if (field.fieldInfo.FieldType == typeof(byte))
                {
                    array = new byte[1];
                    array[0] = (Byte)obj;
                    return 1;
                }
                else if (field.fieldInfo.FieldType == typeof(short) || field.fieldInfo.FieldType == typeof(Int16))
                {
                    Int16 value = (Int16)obj;
                    // BitConverter uses the host's byte order, so both ends must share the same
                    // endianness for numbers to round-trip.
                    array = BitConverter.GetBytes(value);
                    return sizeof(Int16);
                }
                else if (field.fieldInfo.FieldType == typeof(int) || field.fieldInfo.FieldType == typeof(Int32))
                {
                    int value = (Int32)obj;
                    array = BitConverter.GetBytes(value);
                    return sizeof(Int32);
                }
                else if (field.fieldInfo.FieldType == typeof(long) || field.fieldInfo.FieldType == typeof(Int64))
                {
                    long value = (Int64)obj;
                    array = BitConverter.GetBytes(value);
                    return sizeof(Int64);
                }
                else if (field.fieldInfo.FieldType == typeof(float))
                {
                    float value = (float)obj;
                    array = BitConverter.GetBytes(value);
                    return sizeof(float);
                }
                else if (field.fieldInfo.FieldType == typeof(double))
                {
                    double value = (double)obj;
                    array = BitConverter.GetBytes(value);
                    return sizeof(double);
                }
                else if (field.fieldInfo.FieldType == typeof(string))
                {
                    // A null string is written as empty, which is just the zero terminator. For
                    // example, "ab" becomes 3 bytes.
                    string str = "";
                    if (obj != null)
                    {
                        str = (string)obj;
                    }
                    byte[] subBuffer = Encoding.UTF8.GetBytes(str);
                    array = new byte[subBuffer.Length + 1];
                    Array.Copy(subBuffer, 0, array, 0, subBuffer.Length);
                    array[subBuffer.Length] = (byte)0x00;
                    return array.Length;
                }
                else if (field.fieldInfo.FieldType == typeof(byte[]))
                {
                    // Fixed width of attrib.fieldLength bytes: shorter arrays are zero-padded and
                    // longer ones truncated. For example, 3 bytes in a length-5 field become those
                    // 3 bytes plus 2 zeros.
                    byte[] arr = (byte[])obj;
                    array = new byte[field.attrib.fieldLength];
                    if (array.Length >= arr.Length)
                    {
                        Array.Copy(arr, 0, array, 0, arr.Length);
                    }
                    else
                    {
                        Array.Copy(arr, 0, array, 0, array.Length);
                    }
                    return field.attrib.fieldLength;
                }
            }
            catch (Exception e)
            {
                throw new Exception("serialize " + field.fieldInfo.Name + " fail, " + e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Decodes one field at offset and returns the bytes consumed, matching the sizes
        /// primitiveObject2Buffer writes.
        /// </summary>
        private int buffer2PrimitiveObject(byte[] valueBytes, int offset, TempField field, out object obj)
        {
            obj = null;
            try
            {
                if (field.fieldInfo.FieldType == typeof(byte))
                {
                    obj = valueBytes[offset];
                    return sizeof(Byte);
                }
                else if (field.fieldInfo.FieldType == typeof(short) || field.fieldInfo.FieldType == typeof(Int16))
                {
                    obj = BitConverter.ToInt16(valueBytes, offset);
                    return sizeof(Int16);
                }
                else if (field.fieldInfo.FieldType == typeof(int) || field.fieldInfo.FieldType == typeof(Int32))
                {
                    obj = BitConverter.ToInt32(valueBytes, offset);
                    return sizeof(Int32);
                }
                else if (field.fieldInfo.FieldType == typeof(long) || field.fieldInfo.FieldType == typeof(Int64))
                {
                    obj = BitConverter.ToInt64(valueBytes, offset);
                    return sizeof(Int64);
                }
                else if (field.fieldInfo.FieldType == typeof(float))
                {
                    obj = BitConverter.ToSingle(valueBytes, offset);
                    return sizeof(float);
                }
                else if (field.fieldInfo.FieldType == typeof(double))
                {
                    obj = BitConverter.ToDouble(valueBytes, offset);
                    return sizeof(double);
                }
                else if (field.fieldInfo.FieldType == typeof(string))
                {
                    List<byte> subBytes = new List<byte>();
                    // Collects bytes until a zero byte or the buffer end. The returned count adds
                    // 1 for the terminator, so "ab" followed by 0 consumes 3.
                    for (; offset < valueBytes.Length && valueBytes[offset] != 0; offset++)
                    {
                        subBytes.Add(valueBytes[offset]);
                    }
                    obj = Encoding.UTF8.GetString(subBytes.ToArray(), 0, subBytes.Count);
                    return subBytes.Count + 1;
                }
                else if (field.fieldInfo.FieldType == typeof(byte[]))
                {
                    // Always reads exactly fieldLength bytes, so zero padding from the sender
                    // comes back inside the array.
                    byte[] bytes = new byte[field.attrib.fieldLength];
                    Array.Copy(valueBytes, offset, bytes, 0, bytes.Length);
                    obj = bytes;
                    return bytes.Length;
                }
            }
            catch (Exception e)
            {
                throw new Exception("deserialize " + field.fieldInfo.Name + " fail, " + e.Message);
            }

            return 0;
        }
    }

    /// <summary>
    /// Orders TempBuffer entries by ascending fieldIndex.
    /// </summary>
    class TempBufferComparer : IComparer<TempBuffer>
    {

        public int Compare(TempBuffer x, TempBuffer y)
        {
            return x.fieldIndex - y.fieldIndex;
        }
    }

    /// <summary>
    /// Ascending by the JRCom_Field fieldIndex. This single ordering fixes the field order for both
    /// serializeObject and deserializeObject.
    /// </summary>
    class TempFieldComparer : IComparer<TempField>
    {

        public int Compare(TempField x, TempField y)
        {
            return x.attrib.fieldIndex - y.attrib.fieldIndex;
        }
    }

    /// <summary>
    /// Pairs a field index with its encoded bytes, the shape TempBufferComparer sorts.
    /// </summary>
    class TempBuffer
    {
        public int fieldIndex { get; set; }
        public byte[] fieldData { get; set; }
    }

    /// <summary>
    /// Pairs a field's reflection info with its JRCom_Field attribute. A new list of these is built
    /// on every serializeObject and deserializeObject call.
    /// </summary>
    class TempField
    {
        public JRCom_FieldAttribute attrib { get; set; }
        public FieldInfo fieldInfo { get; set; }
    }
}
