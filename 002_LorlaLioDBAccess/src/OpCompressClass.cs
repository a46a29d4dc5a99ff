/*
 * Turns a DataSet or DataTable into gzip-compressed bytes and back again. Compressing serializes
 * the object with BinaryFormatter into memory and passes those bytes to CompressBytes.
 * Decompressing runs DecompressBytes first, then deserializes and casts the result. Bytes made by
 * CompressDataSet must therefore be read with DecompressDataSet, and bytes from CompressDataTable
 * with DecompressDataTable.
 */
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;  
namespace LorlaLio.DBAccess
{
    public class OpCompressClass
    {
        #region 数据集的压缩与解压
        //压缩数据
        public static byte[] CompressDataSet(DataSet input)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, input);

                return CompressBytes(ms.GetBuffer());
            }
        }
        /// <summary>  
        /// 压缩数据  
        /// </summary>  
        public static byte[] CompressDataTable(DataTable input)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, input);

                return CompressBytes(ms.GetBuffer());
            }
        }
        public static byte[] CompressBytes(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so ms stays usable after the gzip stream is closed; Close must
            // come before ToArray because it writes the remaining compressed data and the gzip
            // trailer.
            System.IO.Compression.GZipStream GZStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true);
            GZStream.Write(data, 0, data.Length);
            GZStream.Close();

            return ms.ToArray();
        }

        //解压数据
        public static DataSet DecompressDataSet(byte[] input)
        {
            BinaryFormatter bf = new BinaryFormatter();
            byte[] outbyte = DecompressBytes(input);
            using (MemoryStream mem = new MemoryStream(outbyte))
            {
                return (DataSet)bf.Deserialize(mem);
            }
        }

        //解压数据
        public static DataTable DecompressDataTable(byte[] input)
        {
            BinaryFormatter bf = new BinaryFormatter();
            byte[] outbyte = DecompressBytes(input);
            using (MemoryStream mem = new MemoryStream(outbyte))
            {
                return (DataTable)bf.Deserialize(mem);
            }
        }
        public static byte[] DecompressBytes(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(data, 0, data.Length);
            // Rewind after writing, otherwise the gzip reader would start at the end of the stream
            // and read nothing.
            ms.Position = 0;

            System.IO.Compression.GZipStream GZStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);
            MemoryStream outStream = new MemoryStream();

            byte[] buf = new byte[4096];
            int outBytesSize = -1;
            // Reads up to 4096 decompressed bytes per call and stops when Read returns 0, so
            // output of any size is collected in outStream.
            outBytesSize = GZStream.Read(buf, 0, buf.Length);
            while (outBytesSize > 0)
            {
                outStream.Write(buf, 0, outBytesSize);
                outBytesSize = GZStream.Read(buf, 0, buf.Length);
            }
            GZStream.Close();

            return outStream.ToArray();
        }
        #endregion
    }
}
