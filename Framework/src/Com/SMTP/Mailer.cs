using System;
using System.Text;
using System.Web;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace Framework.Com.SMTP
{
	/// <summary>
	/// Simple message sender class. With SMTP authentication support.
	/// </summary>
	public class Mailer
	{
		// error variable
		private Exception _err;
		
		// smtp server
		private SmtpServer Smtp;

		#region Public Methods
		/// <summary>
		/// Send a UTF-8 encoded HTML message.
		/// </summary>
		/// <param name="from">E-Mail address of the message sender.</param>
		/// <param name="to">E-Mail address of the recipient.</param>
		/// <param name="cc">Copy recipients header value.</param>
		/// <param name="bcc">Blind copy recipients header value.</param>
		/// <param name="subject">Message subject.</param>
		/// <param name="message">The message.</param>
		/// <param name="serverName">SMTP server DNS name or IP address.</param>
		/// <returns>True if no error is reported, otherwise false.</returns>
		public bool SendMail(string from, string to,string cc,string bcc,string subject, string message,string serverName)
		{
			return SendMail( from, to,cc,bcc,  subject, message, MailFormat.Html, string.Empty, string.Empty, serverName, 25 );
		}

		/// <summary>
		/// Send a UTF-8 encoded message using AUTH LOGIN authentication.
		/// </summary>
		/// <param name="from">E-Mail address of the message sender.</param>
		/// <param name="to">E-Mail address of the recipient.</param>
		/// <param name="cc">Copy recipients header value.</param>
		/// <param name="bcc">Blind copy recipients header value.</param>
		/// <param name="subject">Message subject.</param>
		/// <param name="message">The message.</param>
		/// <param name="AUTH_Name">User Name for AUTH LOGIN</param>
		/// <param name="AUTH_Password">User Password for AUTH LOGIN</param>
		/// <param name="serverName">SMTP server DNS name or IP address.</param>
		/// <returns></returns>
		public bool SendMail(string from, string to, string cc, string bcc, string subject, string message, string AUTH_Name, string AUTH_Password, string serverName)
		{
			return SendMail(from,to,cc,bcc,subject,message,MailFormat.Html, AUTH_Name, AUTH_Password, serverName, 25);
		}

		/// <summary>
		/// Send a UTF-8 encoded message using AUTH LOGIN authentication.
		/// </summary>
		/// <param name="from">E-Mail address of the message sender.</param>
		/// <param name="to">E-Mail address of the recipient.</param>
		/// <param name="cc">Copy recipients header value.</param>
		/// <param name="bcc">Blind copy recipients header value.</param>
		/// <param name="subject">Message subject.</param>
		/// <param name="message">The message.</param>
		/// <param name="format">Message format.</param>
		/// <param name="AUTH_Name">User Name for AUTH LOGIN</param>
		/// <param name="AUTH_Password">User Password for AUTH LOGIN</param>
		/// <param name="serverName">SMTP server DNS name or IP address.</param>
		/// <param name="port">SMTP server TCP Port.</param>
		/// <returns></returns>
		public bool SendMail(string from, string to, string cc, string bcc,string subject, string message, MailFormat format, string AUTH_Name, string AUTH_Password, string serverName, int port)
		{
			Smtp = new SmtpServer();
			if( !Connect( serverName, port ) )
				return false;		
			if( AUTH_Name.Length + AUTH_Password.Length != 0 )
				if( !AuthLogin( AUTH_Name, AUTH_Password ) )
					return false;
			if( !SendMessage( from, to, cc, bcc, subject, message, format ) )
				return false;
			if( !Disconnect() )
				return false;
			return true;		
		}

		#endregion

		#region Private Methods
		private bool Connect( string server, int port )
		{
			// connect smtp server
			if( Smtp.Connect( server, port ) )
			{
				try
				{
					// check connection response
					if( !Smtp.ResponseOK( "220" ) )	// 220 Service ready
						throw new Exception( string.Format( "Error trying to connect to server {0}", server ) );		
					
					// introduce ourself
					SendCommand( "helo " + server, "250" ); // 250 Requested mail action okay, completed
					return true;
				}
				catch( Exception e )
				{
					_err = e;
					return false;
				}
			}
			else
			{
				_err = Smtp.Err;
				return false;
			}
		}
		private bool Disconnect()
		{
			if( Smtp.DisConnect() )
				return true;
			else
			{
				_err = Smtp.Err;
				return false;
			}
		}
		private bool AuthLogin( string usrName, string password )
		{
			try
			{
				SendCommand( "auth login", "334 VXNlcm5hbWU6" ); // 334 Send Username: (Challenge sent by our server)				
				SendCommand( ToBase64( usrName ), "334 UGFzc3dvcmQ6" ); // 334 Send Password: (Challeng sent by our server)
				SendCommand( ToBase64( password ), "235"); // 235 authentication successful
				return true;
			}
			catch( Exception e )
			{
				_err = e;
				return false;
			}
		}

		private string ToBase64( string data )
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			return Convert.ToBase64String( ascii.GetBytes( data ) );
		}

		private bool SendMessage( string from, string to, string cc, string bcc, string subject, string message, MailFormat format )
		{
			try
			{
				from = SingleLine( from );
				to = SingleLine( to );
				cc = SingleLine( cc );
				bcc = SingleLine( bcc );
				subject = SingleLine( subject );
				// Send the envelope
				// ---------------------------------------
				//MAIL FROM:<sender> -> 250 OK
				SendCommand( "MAIL FROM: " + from, "250" ); 
				//RCPT TO:<recipient> -> 250 OK
				SendCommand( "RCPT TO: " + to, "250" ); 
				AddRecipients( cc );
				AddRecipients( bcc );
				
				// Send the message
				// ---------------------------
				//DATA -> 354
				SendCommand( "DATA", "354" ); 
				
				//From: Sender
				Smtp.SendData( "From: " + from + "\r\n" );
				//To: Recipient
				Smtp.SendData( "To: " + to + "\r\n" );
				//cc: Copy recipients
				Smtp.SendData("cc: " + cc + "\r\n");
				//bcc: Blind copy recipients are only given in the envelope
			
				//Subject: Subject
				Smtp.SendData( "Subject: " + subject + "\r\n" );				
				//Content-Type: text/html; charset="utf-8" // Para contenido en HTML
				if( format == MailFormat.Html )
					Smtp.SendData( "Content-Type: text/html; charset=\"UTF-8\" \r\n" );				
				//<blanck line>
				Smtp.SendData( "\r\n" );
				// the body of the message
				if( format == MailFormat.Html )
					Smtp.SendData( DotStuff( HTMLEncode( message ) ) + "\r\n" );
				else
					Smtp.SendData( DotStuff( message ) + "\r\n" );
				SendCommand( ".", "250" ); 
				return true;
			}
			catch( Exception e )
			{
				_err = e;
				return false;
			}
		}
		private static string SingleLine( string value )
		{
			if( value == null )
				return null;
			return value.Replace( "\r", string.Empty ).Replace( "\n", string.Empty );
		}

		private void AddRecipients( string list )
		{
			if( string.IsNullOrEmpty( list ) )
				return;
			foreach( string address in list.Split( ',', ';' ) )
			{
				string trimmed = address.Trim();
				if( trimmed.Length != 0 )
					SendCommand( "RCPT TO: " + trimmed, "250" );
			}
		}

		private static string DotStuff( string body )
		{
			if( body == null )
				return null;
			string result = body.Replace( "\n.", "\n.." );
			if( result.StartsWith( "." ) )
				result = "." + result;
			return result;
		}

		private void SendCommand( string commmand, string OK_Response )
		{
			// send the command
			if( !Smtp.SendCommand( commmand ) )
				throw Smtp.Err;
			// check if response is ok
			if( !Smtp.ResponseOK( OK_Response ) )
				throw Smtp.Err;		
		}


		#endregion

		#region Public Properties

		/// <summary>
		/// Exception info if an error occurrs.
		/// </summary>
		public Exception Err
		{
			get{ return _err; }
		}

		/// <summary>
		/// Mail format enumerator
		/// </summary>
		public enum MailFormat
		{
			Html		= 0,
			Text		= 1
		}
		#endregion

        private string HTMLEncode(string data)
        {
            
            StringBuilder result = new StringBuilder(data);
            result.Replace("á", "&aacute;");
            result.Replace("é", "&eacute;");
            result.Replace("í", "&iacute;");
            result.Replace("ó", "&oacute;");
            result.Replace("ú", "&uacute;");
            result.Replace("ñ", "&ntilde;");

            return result.ToString();            
        }
	}

	//<summary>
	//Helper class that manages the connection with the SMTP-Server.
	//</summary>
	internal class SmtpServer
	{	
		//error handling
		private Exception	_err;

		//connection objects
		private TcpClient			TheClient;
		private NetworkStream		TheStream;
		private StreamReader		TheReader;
		private StreamWriter		TheWriter;
		private StreamWriter		DataWriter;

		public SmtpServer()
		{
			TheClient = new TcpClient();
		}

		// tries to connect to the server
		public bool Connect( string ServerName, int Port )
		{
			try
			{
				TheClient.Connect( ServerName, Port );
				TheStream = TheClient.GetStream();
				TheReader = new StreamReader( TheStream );
				TheWriter = new StreamWriter( TheStream );
				DataWriter = new StreamWriter( TheStream );
				TheWriter.AutoFlush = true;
				TheWriter.NewLine = "\r\n";	// SMTP lines end with CRLF whatever the platform's line end
				DataWriter.AutoFlush = true;
				return true;
			}
			catch( Exception e )
			{
				_err = new Exception( "Connect Error", e );
				return false;
			}
		}
		//sends a command to the server	
		public bool SendCommand( string cmd )
		{
			try
			{
				TheWriter.WriteLine( cmd );
				return true;
			}
			catch(Exception e)
			{
				_err = new Exception( "Send data error", e );
				return false;
			}
		}

		//checks if server response is right
		public bool ResponseOK( string resp )
		{
			try
			{				
				string m_resp = null;
				int loops = 0;
				//loop until the response is returned or loopcounter reaches maxvalue
				while( m_resp == null )
				{
					Thread.Sleep( loops * 25 );
					m_resp = TheReader.ReadLine();	
					if( loops++ == 4 )
						throw new Exception("Timeout reached waiting server response.");
				}
				//if we mismatch the command wich response we want, raise an exception
				if( !m_resp.StartsWith( resp ) )
					throw new Exception("Invalid command response:\n" + m_resp);				
				return true;
			}
			catch(Exception e)
			{
				this._err = new Exception( e.Message, e );
				return false;
			}
		}

		public bool SendData( string data )
		{
			try
			{
				DataWriter.Write( data );
				return true;
			}
			catch( Exception e )
			{
				_err = new Exception( "Send data error", e );
				return false;
			}
		}

		public bool DisConnect()
		{
			try
			{
				TheReader.Close();
				TheReader = null;
				TheWriter.Close();
				TheWriter = null;
				DataWriter.Close();
				DataWriter = null;
				TheStream.Close();
				TheStream = null;
				TheClient.Close();
				return true;
			}
			catch( Exception e )
			{
				_err = new Exception( "Disconnect Error", e );
				return false;
			}
		}
		/// <summary>
		/// Exception info if an error occurrs.
		/// </summary>
		public Exception Err
		{
			get{ return _err; }
		}
	}
}
