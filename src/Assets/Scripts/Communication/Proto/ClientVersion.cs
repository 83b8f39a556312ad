/*
 * Bundles a version number with an optional sale channel, product, platform, network type and
 * model string, as protobuf fields 1 to 6. Version is always written, and each other field is
 * written and printed only when its public Has flag is set. Integer setters raise the flag for any
 * value, including 0, while string setters raise it only for non-null strings. Parsing feeds each
 * recognized field back through these setters, so the fields present in the buffer come back
 * flagged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ClientVersion : ISendable, IReceiveable
	{
		private int    version = 0;
		private string saleChannel;
		private string product;
		/// <summary>
		/// Presence is tracked by HasPlatform rather than by the value. An explicit Platform = 0 is
		/// therefore written, while an untouched Platform is not.
		/// </summary>
		private int    platform = 0;
		private int    networkType = 0;
		private string modelString;
		
		public ClientVersion(){}
		/// <summary>
		/// Sets only the version; the other values stay unflagged until they are assigned.
		/// </summary>
		public ClientVersion(int version) : this()
		{
			Version	= version;
		}
		
		private bool HasVersion{ get; set;}
		public int  Version
		{
			get { return version;} 
			set
			{
				HasVersion = true;
				version = value;
			}
		}
		public bool HasSaleChannel{ get; private set;}
		public string SaleChannel
		{
			get { return saleChannel;} 
			set
			{
				if(value != null)
				{
					HasSaleChannel = true;
					saleChannel = value;
				}
			}
		}
		public bool HasProduct{ get; private set;}
		public string Product
		{
			get { return product;} 
			set
			{
				if(value != null)
				{
					HasProduct = true;
					product = value;
				}
			}
		}
		public bool HasPlatform{ get; private set;}
		public int  Platform
		{
			get { return platform;} 
			set
			{
				HasPlatform = true;
				platform = value;
			}
		}
		public bool HasNetworkType{ get; private set;}
		public int  NetworkType
		{
			get { return networkType;} 
			set
			{
				HasNetworkType = true;
				networkType = value;
			}
		}
		public bool HasModelString{ get; private set;}
		public string ModelString
		{
			get { return modelString;} 
			set
			{
				if(value != null)
				{
					HasModelString = true;
					modelString = value;
				}
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			// Sent even if it was never assigned, in which case the value is 0.
			protoBufferWriter.Write(1, Version);
			if(HasSaleChannel)
			{
				protoBufferWriter.Write(2, SaleChannel);
			}
			if(HasProduct)
			{
				protoBufferWriter.Write(3, Product);
			}
			if(HasPlatform)
			{
				protoBufferWriter.Write(4, Platform);
			}
			if(HasNetworkType)
			{
				protoBufferWriter.Write(5, NetworkType);
			}
			if(HasModelString)
			{
				protoBufferWriter.Write(6, ModelString);
			}
			return protoBufferWriter.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null)
			{
				return;
			}
			
			// Unknown field numbers are ignored. Repeated occurrences of the same number overwrite
			// earlier ones, because each one goes through the setter.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						Version= (int)protoObject.Value;
						break;
					case 2:
						SaleChannel= (string)protoObject.Value;
						break;
					case 3:
						Product= (string)protoObject.Value;
						break;
					case 4:
						Platform= (int)protoObject.Value;
						break;
					case 5:
						NetworkType= (int)protoObject.Value;
						break;
					case 6:
						ModelString= (string)protoObject.Value;
						break;
					default:
						break;
				}
			}
		}	
		public override string ToString()
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("Version : " + Version + ",");
			if(HasSaleChannel)
			{
				sb.Append("SaleChannel : " + SaleChannel + ",");
			}
			if(HasProduct)
			{
				sb.Append("Product : " + Product + ",");
			}
			if(HasPlatform)
			{
				sb.Append("Platform : " + Platform + ",");
			}
			if(HasNetworkType)
			{
				sb.Append("NetworkType : " + NetworkType + ",");
			}
			// ModelString is printed last, without a trailing comma. If it is unset, the text ends
			// with a comma before the brace; for example, only version 3 gives "{Version : 3,}".
			if(HasModelString)
			{
				sb.Append("ModelString : " + ModelString);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
