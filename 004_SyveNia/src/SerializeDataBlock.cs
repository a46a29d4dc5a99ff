/*
 * Turns an object graph into a byte array and back with BinaryFormatter over a MemoryStream.
 * CDataBlockUpdateToFTP calls SerializeBinary before compressing a data block.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


namespace SyveNia
{
	public class SerializeDataBlock
	{
		/// <summary>  
		/// 将一个object对象序列化，返回一个byte[]         
		/// </summary>  
		/// <param name="obj">能序列化的对象</param>          
		/// <returns></returns>  
		public static byte[] SerializeBinary(object obj)
		{   
			MemoryStream ms = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();   
			// Serialize throws SerializationException if any object in the graph is not marked
			// serializable.
			formatter.Serialize(ms,obj);
			byte[] retByte = ms.ToArray();
			ms.Close();
			return retByte;
		}    
		/// <summary>   
		/// 反序列化        
		/// </summary>   
		/// <param name="byteAry"></param>
		/// <returns></returns>   
		public static object DeSerializeBinary(byte[] byteAry)
		{  
			MemoryStream ms = new MemoryStream(byteAry);  
			BinaryFormatter formatter = new BinaryFormatter(); 
			return formatter.Deserialize(ms);
		}   
	}
}
