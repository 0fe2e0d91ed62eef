/*
 * Computes Base64-encoded MD5 digests of a parameter list, of raw script bytes, or of both in one
 * stream. Each parameter adds its UTF-8 name followed by bytes chosen by the value's runtime type.
 * Data is fed block by block until TransformFinalBlock closes the digest. The three methods share
 * this encoding, so the same input gives the same hash in every overload.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Units;

    internal static class HashValueCalculation
    {
        /// <summary>
        /// Parameters are digested in enumeration order, so the same parameters in another order
        /// give another hash.
        /// </summary>
        public static string ComputeHash(this IEnumerable<IScriptParameter> scriptParameters)
        {
            var hashGenerator = new MD5CryptoServiceProvider();
            foreach (var parameter in scriptParameters)
            {
                // transform name to byte array
                var hashBlock = Encoding.UTF8.GetBytes(parameter.Name);
                // Name bytes and value bytes follow each other with no separator or length prefix.
                // For example, name "ab" with string value "c" feeds the same bytes as name "a"
                // with value "bc".
                hashGenerator.TransformBlock(hashBlock, 0, hashBlock.Length, null, 0);

                // transform value to byte array
                var boxedValue = parameter.Value;
                // Types are matched exactly. A value of any other type, including a subclass of
                // the listed ones, adds nothing after its name.
                var type = boxedValue == null ? null : boxedValue.GetType();

                if (type == null)
                {
                    // A null value adds two zero bytes, the same bytes that a string value of two
                    // NUL characters adds.
                    var blockWithNull = new[] { byte.MinValue, byte.MinValue };
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, null, 0);
                }
                else if (type == typeof(bool))
                {
                    // BitConverter writes numbers in the machine's byte order: bool takes 1 byte,
                    // int and float 4 each, and double 8. So int 1 and float 1 add different
                    // bytes.
                    var block = BitConverter.GetBytes((bool)boxedValue);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(int))
                {
                    var block = BitConverter.GetBytes((int)boxedValue);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(float))
                {
                    var block = BitConverter.GetBytes((float)boxedValue);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(double))
                {
                    var block = BitConverter.GetBytes((double)boxedValue);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(string))
                {
                    var block = Encoding.UTF8.GetBytes((string)boxedValue);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(MachineObjectPath))
                {
                    // A null escaped string is hashed as the text "None", which gives the same
                    // bytes as a string value "None".
                    var block = Encoding.UTF8.GetBytes(((MachineObjectPath)boxedValue).ToEscapedString() ?? "None");
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
                else if (type == typeof(Quantity))
                {
                    var quantity = (Quantity)boxedValue;
                    // A quantity adds its value bytes and then its unit symbol, so the same amount
                    // in a different unit hashes differently.
                    var block = BitConverter.GetBytes(quantity.ValueUnit);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                    block = Encoding.UTF8.GetBytes(quantity.Unit.UnitSymbol);
                    hashGenerator.TransformBlock(block, 0, block.Length, null, 0);
                }
            }

            // transform empty block to complete the hash internally

            // The statement hashGenerator.TransformFinalBlock(new byte[0], 0, 0) is the preferred method of calling TransformFinalBlock 
            // when all of the message blocks have been passed to the hash calculation method using TransformBlock.
            // The return value is a zero-length byte section.

            hashGenerator.TransformFinalBlock(new byte[0], 0, 0);

            // Hash can be read only after TransformFinalBlock; the 16-byte MD5 digest becomes a
            // 24-character Base64 string.
            return Convert.ToBase64String(hashGenerator.Hash);
        }

        public static string ComputeHash(this byte[] scriptData)
        {
            var hashGenerator = new MD5CryptoServiceProvider();
            // The whole array is hashed in one final call. An empty array gives the MD5 of empty
            // input, and a null array fails when Length is read.
            hashGenerator.TransformFinalBlock(scriptData, 0, scriptData.Length);
            return Convert.ToBase64String(hashGenerator.Hash);
        }

        /// <summary>
        /// Parameters are fed exactly as in the parameter-only overload, and then the script bytes
        /// close the hash. With no parameters the result equals ComputeHash(scriptData), and with
        /// empty script data it equals the parameter-only hash.
        /// </summary>
        public static string ComputeHash(IEnumerable<IScriptParameter> sampleParameters, byte[] scriptData)
        {
            var hashGenerator = new MD5CryptoServiceProvider();
            foreach (var parameter in sampleParameters)
            {
                // transform name to byte array
                byte[] block;
                var hashBlock = Encoding.UTF8.GetBytes(parameter.Name);
                block = new byte[hashBlock.Length];
                // The output buffer receives only a copy of the input bytes and does not change
                // the digest.
                hashGenerator.TransformBlock(hashBlock, 0, hashBlock.Length, block, 0);

                // transform value to byte array
                var boxedValue = parameter.Value;
                var type = boxedValue == null ? null : boxedValue.GetType();

                if (type == null)
                {
                    var blockWithNull = new[] { byte.MinValue, byte.MinValue };
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(bool))
                {
                    var blockWithNull = BitConverter.GetBytes((bool)boxedValue);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(int))
                {
                    var blockWithNull = BitConverter.GetBytes((int)boxedValue);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(float))
                {
                    var blockWithNull = BitConverter.GetBytes((float)boxedValue);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(double))
                {
                    var blockWithNull = BitConverter.GetBytes((double)boxedValue);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(string))
                {
                    var blockWithNull = Encoding.UTF8.GetBytes((string)boxedValue);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(MachineObjectPath))
                {
                    var blockWithNull = Encoding.UTF8.GetBytes(((MachineObjectPath)boxedValue).ToEscapedString() ?? "None");
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
                else if (type == typeof(Quantity))
                {
                    var quantity = (Quantity)boxedValue;
                    var blockWithNull = BitConverter.GetBytes(quantity.ValueUnit);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                    blockWithNull = Encoding.UTF8.GetBytes(quantity.Unit.UnitSymbol);
                    block = new byte[blockWithNull.Length];
                    hashGenerator.TransformBlock(blockWithNull, 0, blockWithNull.Length, block, 0);
                }
            }

            // Script data goes last, after every parameter has been fed.
            hashGenerator.TransformFinalBlock(scriptData, 0, scriptData.Length);

            return Convert.ToBase64String(hashGenerator.Hash);
        }
    }
}
