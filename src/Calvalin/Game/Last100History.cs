/*
 * Keeps a rolling record of the last 100 results as bits in 16 bytes, mirrored as two longs for
 * storage. Byte 0 holds the result count, byte 1 the wins inside the window, and bytes 3 to 15
 * form a shift register whose lowest bit of byte 15 is the newest result. Add shifts and refreshes
 * the longs; ParseFrom reloads state from either form.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Calvalin.Game
{

	class Last100History
	{
		public Last100History()
		{
			EffectCount = 0;
			WinCount = 0;
			Data1 = 0;
			Data2 = 0;
			Bytes = new byte[16];
		}

		public int EffectCount { get; private set; }
		public int WinCount { get; private set; }

		/// <summary>
		/// 按照顺序返回， 从最新一把起，从新向旧
		/// </summary>
		/// <returns>true=boss胜</returns>
		public List<bool> GetDetailList()
		{
			var ret = new List<bool>();
			int byteIndex = 15;
			int bitOfIndex = 8;
			for (int i = 1; i <= EffectCount; i++)
			{
				// Reads bits 0 to 7 of byte 15, then byte 14, so index 0 is the newest result.
				ret.Add((Bytes[byteIndex] & (1 << (8 - bitOfIndex))) > 0);
				--bitOfIndex;
				if (bitOfIndex < 1)
				{
					bitOfIndex = 8;
					--byteIndex;
				}
			}
			return ret;
		}

		public long Data1 { get; private set; }
		public long Data2 { get; private set; }
		public byte[] Bytes { get; private set; }

		public void Add(bool win)
		{
			++EffectCount;
			if (EffectCount > 100) EffectCount = 100;
			//挪出最前的一位，低位向前挪. 最前面一位是总局数,和数据无关
			for (int i = 3; i < 15; i++)
			{
				// Each byte shifts left and takes the top bit of the next one, moving the register
				// one place toward byte 3.
				if (Bytes[i + 1] >= 128) Bytes[i] = (byte)((Bytes[i] << 1) | 1); //高位在前
				else Bytes[i] = (byte)(Bytes[i] << 1);
			}
			//新数据
			if (win)
				Bytes[15] = (byte)((Bytes[15] << 1) | 1); //猜中,老板赢,建议庄1
			else
				Bytes[15] = (byte)(Bytes[15] << 1); //没猜中或打和,老板输,建议闲2

			if (win) WinCount++;
			// Bit 4 of byte 3 is position 100 counting the newest as 0, the 101st result, which
			// just left the window.
			if ((Bytes[3] & 16) != 0) WinCount--; //移出窗口的一局

			//拷贝到 data
			Bytes[0] = (byte)EffectCount;
			Bytes[1] = (byte)WinCount;
			Data1 = BitConverter.ToInt64(Bytes, 0);
			Data2 = BitConverter.ToInt64(Bytes, 8);
		}

		public void ParseFrom(long data1, long data2)
		{
			Data1 = data1;
			Data2 = data2;
			Array.Copy(BitConverter.GetBytes(data1), 0, Bytes, 0, 8);
			Array.Copy(BitConverter.GetBytes(data2), 0, Bytes, 8, 8);
			EffectCount = Bytes[0];
			WinCount = Bytes[1];
		}

		public void ParseFrom(byte[] bytes)
		{
			// Any other length is ignored silently; a valid array is kept by reference, not
			// copied.
			if (bytes.Length != 16) return;
			Bytes = bytes;
			EffectCount = Bytes[0];
			WinCount = Bytes[1];
			Data1 = BitConverter.ToInt64(Bytes, 0);
			Data2 = BitConverter.ToInt64(bytes, 8);
		}

		public override string ToString()
		{
			var b = new StringBuilder();
			b.Append("EffectCount = " + EffectCount + ",");
			b.Append("WinCount = " + WinCount + ",");
			b.Append("Data:");
			foreach (var v in Bytes)
			{
				b.Append(v.ToString("X") + ",");
			}
			return b.ToString();
		}
	}
}
