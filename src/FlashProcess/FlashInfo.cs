/*
 * Reads an SWF file's header, inflating the body with SharpZipLib when the signature is CWS. It
 * extracts the version, declared length, frame rate, frame count and stage size in pixels. The
 * constructor runs getInfo, and the bytes after the frame count are kept in memory. The Width,
 * Height and FrameRate setters only mark the object changed. FlushFile then rebuilds the header
 * from the current values and rewrites the whole file, recompressing it when IsCompressed is set.
 */
using System;
using System.IO;

namespace FlashShow.FlashProcess
{
	public class FlashInfo
	{		
		private int _fileLength;	
		private bool _isCompressed;
		private short _frameCount;
		private int _width;
		private int _height;
		private float _frameRate;
		private string _filename;
		private bool _changed;
		private byte _version;
		/// <summary>
		/// Bytes after the frame count, written back unchanged by FlushFile.
		/// </summary>
		private byte[] _swfcontent;
		public FlashInfo(string filename)
		{
			getInfo(filename);
		}

		public int Width
		{
			get{return _width;}
			set{_changed=true;_width=value;}
		}
		public int Height
		{
			get{return _height;}
			set{_changed=true;_height=value;}
		}

		public float FrameRate
		{
			get{return _frameRate;}
			set
			{
				_frameRate = value;
				_changed = true;
			}
		}
		public int FileLength
		{
			get{return _fileLength;}
		}

		public int Version
		{
			get{return _version;}
		}

		public int FrameCount
		{
			get{return _frameCount;}
		}

		public bool IsCompressed
		{
			get{return _isCompressed;}
			// Only decides which signature and body encoding FlushFile writes; it does not set
			// _changed, so on its own FlushFile writes nothing.
			set{_isCompressed=value;}
		}
		#region Compression
		/// <summary>
		/// 解压
		/// </summary>
		private static byte[] Decompress(byte[ ] pBytes)
		{
			// Reads the inflated data in 4096-byte chunks until Read returns 0.
			ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream iis = new 
				ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(new MemoryStream(pBytes));
		   	
			MemoryStream ms = new MemoryStream();

			byte[] writeData=new byte[4096];
			while (true)
			{
				int size=iis.Read(writeData, 0, writeData.Length);
				if (size>0)
					ms.Write(writeData, 0, size);
				else
					break;
			}
			iis.Close();
			return (ms.ToArray() );
		}

		/// <summary>
		/// 压缩文件
		/// </summary>
		private static MemoryStream Compress(byte[ ] pBytes)
		{
			MemoryStream ms = new MemoryStream();
			// Level 9 with a zlib header; the returned stream is left at its end, which is fine
			// because the caller uses WriteTo, which writes the whole buffer.
			ICSharpCode.SharpZipLib.Zip.Compression.Deflater dft = new
				ICSharpCode.SharpZipLib.Zip.Compression.Deflater(9,false);
			ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream dout = new 
				ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(ms,dft);

			dout.Write(pBytes,0,pBytes.Length);
			dout.Finish();
			return ms;
		}
		#endregion

		/// <summary>
		/// 获取文件相关参数
		/// </summary>
		public  void getInfo(string filename)
		{
			if(!File.Exists(filename)) throw new FileNotFoundException(filename);
			this._filename = filename;
			
			FileStream fs = new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
			BinaryReader br = new BinaryReader(fs);
			try
			{
				// Eight bytes are needed for the signature, the version byte and the 32-bit
				// length.
				if(fs.Length<8) throw new InvalidDataException("NOT a Flash file");
				String fmt = new String(br.ReadChars(3));
				if(fmt!="FWS" && fmt!="CWS") throw new InvalidDataException("NOT a Flash file");
				this._isCompressed = fmt=="CWS";
				this._version = br.ReadByte();
				this._fileLength = br.ReadInt32();
  
				// Everything after the 8-byte header; for CWS this is the zlib stream.
				byte[] bytes = new byte[fs.Length-8];
				br.Read(bytes,0,bytes.Length);
				try
				{
					if(_isCompressed)
						//swf decompress
						ProcessCompressedPart(new MemoryStream(Decompress(bytes)));
					else
						ProcessCompressedPart(new MemoryStream(bytes));
				}
				catch(System.Exception ex)
				{
					// Errors while parsing the body are printed, not thrown, so the later fields
					// keep their defaults.
					Console.WriteLine(ex.Message);
				}


			}
			finally
			{
				br.Close();
				fs.Close();
			}
		}

		private void ProcessCompressedPart(MemoryStream stream)
		{
			BinaryReader br = new BinaryReader(stream);

			try
			{
				//分析length
				byte tmp = br.ReadByte();
				// The top 5 bits give the bit width of each rectangle field, e.g. first byte 0x78
				// gives 15, so 4*15+5 = 65 bits, rounded up to 9 bytes.
				int len = tmp>>3;
				int blen = len*4+5;

				int lblen = blen/8;
				if(blen%8 !=0)
					lblen += 1;
				// Steps back because those 5 bits share the first byte with the fields.
				br.BaseStream.Seek(-1,SeekOrigin.Current);
				byte[] bb =br.ReadBytes(lblen);

				// Frame rate is 8.8 fixed point stored low byte first: bytes 0x80,0x18 give 24
				// plus a fraction formatted as "24.50".
				this._frameRate =float.Parse(String.Format("{1}.{0:00}",GetDecimal(br.ReadByte()),br.ReadByte()));
				this._frameCount=br.ReadInt16();

				// The declared length counts the uncompressed file, so subtracting the header,
				// rectangle and 4 bytes of rate and count leaves the rest, e.g. 1000-8-9-4 = 979.
				int swfLen = _fileLength-8-lblen-4;
				this._swfcontent = new byte[swfLen];
				br.Read(_swfcontent,0,_swfcontent.Length);


				System.Text.StringBuilder sb = new System.Text.StringBuilder(lblen*8);

				for(int i=0;i<bb.Length;i++)
				{
					sb.Append(Convert.ToString(bb[i],2).PadLeft(8,'0'));
				}
				String ss = sb.ToString();
				// Fields run Xmin, Xmax, Ymin, Ymax after the 5 length bits; only Xmax and Ymax
				// are read, then divided by 20 from twips, so 11000 gives 550.
				String sw = ss.Substring(len+5,len);
				String sh = ss.Substring(3*len+5,len);
				this._width = Convert.ToInt32(Convert.ToInt64(sw,2)/20);
				this._height= Convert.ToInt32(Convert.ToInt64(sh,2)/20);
			}
			finally
			{
				br.Close();
				stream.Close();
			}
		}


		private static int GetDecimal(byte b)
		{
			if(b==0) return 0;

			// Maps the fraction byte to hundredths, so 128 gives 50 and 13 gives 5, which read
			// back as ".50" and ".05".
			int dec= (int)(Math.Round((float)b/byte.MaxValue,2) * 100);
			return dec;
		}

		/// <summary>
		/// 转换小数成byte
		/// </summary>
		private static byte[] SetDecimal(float f)
		{
			// The text must split at '.' into exactly two parts, e.g. 24.5 gives "24.50", so byte
			// 1 is 24 and byte 0 is Math.Round(127.5) = 128, the inverse of GetDecimal.
			String s = f.ToString("0.00");
			String[] ss = s.Split('.');
			if(ss.Length!=2) throw new ArgumentException("NOT a valid float value.");

			byte[] byteValue = new byte[2];
			byteValue[1] =Convert.ToByte(ss[0]);
			byteValue[0] = (byte)Math.Round(Convert.ToSingle(ss[1])/100*byte.MaxValue);
			
			return byteValue;
		}		
		
		/// <summary>
		/// 更新改动过的
		/// </summary>
		public void FlushFile()
		{
			if(this._changed)
			{
				MemoryStream stream = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(stream);
				// Sizes go back to twips with a leading zero bit, e.g. 550 becomes 11000, whose 14
				// binary digits plus the zero give 15; the shorter value is then padded to the
				// same length.
				String sw = "0"+Convert.ToString(this._width*20,2);
				String sh = "0"+Convert.ToString(this._height*20,2);
				int len = sw.Length>sh.Length?sw.Length:sh.Length;
				// Zero field of the same width, written for Xmin and Ymin.
				String xx = "0".PadLeft(len,'0');

				sw = sw.PadLeft(len,'0');
				sh = sh.PadLeft(len,'0');
				// The width must fit the 5-bit length field, so at most 31 bits.
				String lens = Convert.ToString(len,2).PadLeft(5,'0');

				System.Text.StringBuilder ss = new System.Text.StringBuilder();
				ss.Append(lens);
				ss.Append(xx);
				ss.Append(sw);
				ss.Append(xx);
				ss.Append(sh);
				// Pads to whole bytes, e.g. 5+4*15 = 65 bits gains 7 to make 72, or 9 bytes.
				int i8 = ss.Length%8;
				if(i8!=0)
					ss.Append("0".PadLeft(8-i8,'0'));
				
				String rr = ss.ToString();

				int lblen = rr.Length/8;

				// Recomputed as the uncompressed size, as getInfo expects when it reads it back.
				this._fileLength = 8+lblen+4+_swfcontent.Length;
				
				for(int i=0;i<lblen;i++)
				{
					bw.Write(Convert.ToByte(rr.Substring(i*8,8),2));
				}

				bw.Write(SetDecimal(this._frameRate));
				bw.Write(this._frameCount);
				bw.Write(_swfcontent);
				
				// The new body is already built in memory before the old file is removed.
				if(File.Exists(this._filename)) File.Delete(this._filename);

				FileStream fs = new FileStream(this._filename,FileMode.CreateNew);
				BinaryWriter writer = new BinaryWriter(fs);
				if(this._isCompressed)
					writer.Write(new char[]{'C','W','S'});
				else
					writer.Write(new char[]{'F','W','S'});

				// The 8-byte header is never compressed; only the bytes after it are.
				writer.Write(_version);            
				writer.Write(_fileLength);
				try
				{
					if(this._isCompressed)
					{
						MemoryStream ms = Compress(stream.ToArray());
						ms.WriteTo(fs);
						ms.Close();
					}
					else
						stream.WriteTo(fs);
				}
				finally
				{
					bw.Close();
					stream.Close();

					writer.Close();
					fs.Close();
				}
				// Cleared only once the whole write has finished without an exception.
				this._changed = false;
			}

		}
	}
}
