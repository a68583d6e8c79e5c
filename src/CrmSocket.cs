using System;
using System.IO;
using System.Net.Sockets;

namespace CrmLib
{
	/// <summary>
	/// Socket 的摘要说明。
	/// </summary>
	class CrmSocket
	{
		/// <summary>
		/// 服务器连接异常
		/// </summary>	
		public const string Error_Connect = "服务器连接失败!";

		/// <summary>
		/// 数据发送异常
		/// </summary>
		public const string Error_Send = "发送数据失败!";

		/// <summary>
		/// 数据接受异常
		/// </summary>
		public const string Error_Recieve = "接收数据失败!";

		/// <summary>
		/// ip地址
		/// </summary>
		string IP;

		/// <summary>
		/// 端口
		/// </summary>
		int Port;

		/// <summary>
		/// 校验码长度
		/// </summary>
		int Check_Size=0;

		/// <summary>
		/// 返回的XML信息长度
		/// </summary>
		int Xml_Size=0;

		/// <summary>
		/// 返回信息-头文件
		/// </summary>
		string Receive_Top="";

		/// <summary>
		/// 返回信息-XML
		/// </summary>
		string Receive_Xml="";

		/// <summary>
		/// 返回信息－校验
		/// </summary>
		string Receive_Check="";

		/// <summary>
		/// 通讯socket
		/// </summary>
		Socket socket=null;

		/// <summary>
		/// 是否接收到错误
		/// </summary>
		bool Flag_Receive=false;

		/// <summary>
		///  构造函数
		/// </summary>
		/// <param name="ip">IP地址</param>
		/// <param name="port">端口</param>
		public CrmSocket(string ip,int port)
		{
			// The socket is created up front, and BuildConnect makes a new one after Socket_Close
			// has set it to null.
			this.IP = ip;
			this.Port =port;
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}

		/// <summary>
		/// 建立连接
		/// </summary>
		/// <returns>是否成功</returns>
		private bool BuildConnect(ref string msg) 
		{
			try 
			{ 
				if (socket == null) 
				{ 
					//创建socket
					socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				} 
				// An already connected socket is reused rather than reconnected.
				if (socket.Connected) 
				{ 
					return true; 
				} 

				//建立连接,在通讯端口将建立连接
				socket.Connect(IP, Port); 
				return true; 
			} 
			catch(System.Exception ex) 
			{ 
				msg = ex.Message;
				return false;
			}				
		}

		/// <summary>
		/// 关闭
		/// </summary>
		public bool Socket_Close() 
		{ 
			//关闭Socket对象(通讯端口) 
			try 
			{

				socket.Shutdown(SocketShutdown.Both);
				socket.Close();
				GC.Collect();
				socket = null; 
				return true; 
			} 
			catch(System.Exception) 
			{
				// Shutdown fails on a broken connection; the socket is still released.
				socket.Close();
				socket = null;
				return false;
			}
		}

		/// <summary>
		/// 发送并接收
		/// </summary>
		public string Send(string SendConnect,ref string msg) 
		{ 
			try
			{
				if(!BuildConnect(ref msg))
				{
					return "";
				}

				string sendStr=""; 
				// The length is counted in Encoding.Default bytes, not characters, so it matches
				// the bytes actually sent.
				string xmlLen = System.Text.Encoding.Default.GetBytes(SendConnect).Length.ToString(); 
				// Frame: "BFCRMXML", a two-digit check length "08", the XML byte count padded to 8
				// digits, the XML, then an 8-character check. For 120 bytes the header is
				// BFCRMXML0800000120.
				sendStr += "BFCRMXML08" + xmlLen.PadLeft(8, '0')+SendConnect+"12345678";

				// An empty request returns before any send, but only after the connection has been
				// opened.
				if(SendConnect=="")
				{
					return "";
				}

				byte[] l_cSendBuffer = System.Text.Encoding.Default.GetBytes(sendStr);
				socket.Send(l_cSendBuffer, l_cSendBuffer.Length, SocketFlags.None); 

				// The socket is closed after every receive, so no unread part of a failed frame is
				// left for the next request.
				if(Socket_Receive()) 
				{ 
					Socket_Close(); 
					return Get_Receive_Xml(); 
				} 
				else 
				{ 
					Socket_Close(); 
					msg = Error_Recieve;
					return "";
				} 
			}
			catch(Exception ex)
			{
				Socket_Close();
				msg = ex.Message;
				return "";
			}
		} 


		/// <summary>
		/// 判断是否是正确的接收
		/// </summary>
		private bool IsReceived() 
		{ 
			// The reply header is 18 bytes: 8 marker, 2 check length, 8 XML length.
			Receive_Top = Receive(18); 
			if(Flag_Receive) 
			{ 
				return false; 
			} 
			else 
			{ 
				if(Receive_Top.Substring(0, 8) == "BFCRMXML") 
				{ 
					// Convert.ToInt32 throws on non-numeric text; Send reports it and closes the
					// socket.
					Check_Size = Convert.ToInt32(Receive_Top.Substring(8, 2)); 
					Xml_Size = Convert.ToInt32(Receive_Top.Substring(10, 8)); 
					if(Check_Size < 0 || Xml_Size < 0) 
					{ 
						Check_Size = 0; 
						Xml_Size = 0; 
						return false; 
					} 
					return true; 
				} 
				else 
				{ 
					return false; 
				} 
			} 
		} 

		/// <summary>
		/// 数据接收函数
		/// </summary>
		private string Receive(int target_size) 
		{ 
			// Each receive call waits at most 30 seconds.
			socket.ReceiveTimeout = 30000;
			Flag_Receive=false; 
			if(target_size < 0) 
			{ 
				Flag_Receive = true; 
				throw new ArgumentOutOfRangeException("target_size"); 
			} 
			MemoryStream b_receive = new MemoryStream(); 
			// The buffer is capped at 8192 bytes, and each read asks only for what remains, so it
			// never reads past the frame.
			byte[] b_temp = new byte[Math.Min(target_size, 8192)]; 
			int l_nTempSize = 0; 
			int l_nSize = 0; 
			string l_strResult = "";
			while(l_nSize <target_size) 
			{ 
				try 
				{ 
					// The loop runs until exactly target_size bytes have arrived; a zero-size
					// target returns an empty string.
					l_nTempSize = socket.Receive(b_temp, Math.Min(b_temp.Length, target_size - l_nSize), SocketFlags.None); 
					// 0 means the peer closed the connection before the whole frame arrived.
					if(l_nTempSize == 0) 
					{ 
						throw new SocketException((int)SocketError.ConnectionReset); 
					} 
					l_nSize = l_nSize + l_nTempSize; 
					b_receive.Write(b_temp, 0, l_nTempSize); 
				} 
				catch(System.Exception Err) 
				{  //接收异常 
					Flag_Receive =true;
					throw Err;
				} 
			} 
			l_strResult = System.Text.Encoding.Default.GetString(b_receive.ToArray(), 0, target_size); 
			return l_strResult;
		}

		private bool Socket_Receive() 
		{ 
			if(IsReceived()) 
			{ 
				Receive_Xml = Receive(Xml_Size); 
				if(Flag_Receive) 
				{ 
					return false; 
				} 
				Receive_Check = Receive(Check_Size); 
				if(Flag_Receive) 
				{ 
					return false; 
				}
				return true; 
			} 
			return false; 
		}

		public string Get_Receive_Str() 
		{ 
			return Receive_Top + Receive_Xml + Receive_Check; 
		} 

		public string Get_Receive_Top() 
		{ 
			return Receive_Top; 
		} 

		public string Get_Receive_Xml() 
		{ 
			return Receive_Xml; 
		} 

		public string Get_Receive_Check() 
		{ 
			return Receive_Check; 
		}
	}
}
