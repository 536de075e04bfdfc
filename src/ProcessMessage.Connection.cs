/*
 * Runs the client side of a two-stage login and keeps the resulting session alive.
 * ConnectToLBSServer sends a compressed, framed request built by GetLBSRequest over a short-lived
 * socket, then unpacks the reply in ProcessLBSLogonResponse. That reply supplies the address and
 * port of the interactive server, which ConnectToInteractiveServer opens and keeps.
 * ProcessSBSLogonResponse then follows up with the user login. Once the timer is enabled, it
 * rebuilds and sends a keep-alive message. FormatTailer encodes the segment- and
 * instrument-specific tail of a data request into big-endian integers and zero-padded fixed-width
 * ASCII fields.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;

using SOLRILIN.ServerStructs;

namespace SOLRILIN
{
    public partial class ProcessMessage
    {
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the UI thread through the message loop; drives
        /// CheckAndSendKeepAlive.
        /// </summary>
        public Timer timerKeepAlive = new Timer();
        /// <summary>
        /// Polling timer whose Tick is wired to timerInteractiveSocket_Tick; at 10 ms it fires as
        /// often as the message loop allows.
        /// </summary>
        public Timer timerInteractiveSocket = new Timer();

        /// <summary>
        /// Long-lived connection to the server named in the LBS reply; reused by
        /// ConnectToInteractiveServer while it stays connected.
        /// </summary>
        private Socket InteractiveSocket;
        /// <summary>
        /// Used for one request/response exchange in ConnectToLBSServer, then shut down, closed and
        /// set back to null.
        /// </summary>
        private Socket LBSSocket;
        public tagSymbolLookup m_objtagSymbolLookup;
        public tagSymbolLookup[] m_objScripDetails;
        public byte[] m_btData;
        public byte[] m_btDatabuffer;
        public byte[] m_btBufferArray;
        /// <summary>
        /// Holds the last framed request written to the LBS socket; null if GetLBSRequest failed.
        /// </summary>
        private byte[] m_btSendData;

        /// <summary>
        /// Only sets intervals and handlers; neither timer is enabled here, so nothing ticks until
        /// Enabled is set or Start is called.
        /// </summary>
        public ProcessMessage()
        {
            // 90000 ms, so one keep-alive attempt every 90 seconds once the timer runs.
            timerKeepAlive.Interval = 90000;
            timerInteractiveSocket.Interval = 10;
            timerInteractiveSocket.Tick += new EventHandler(timerInteractiveSocket_Tick);
            timerKeepAlive.Tick += new EventHandler(CheckAndSendKeepAlive);
        }

        /// <summary>
        /// Returns true when the LBS exchange finishes, even if DNS returns no addresses is not the
        /// case; any exception after connecting (send, receive, bad length, decompression, parsing)
        /// lands in the outer catch, which clears the login-sent flag, shows an alert and returns
        /// false. A successful LBS reply also triggers the interactive connection and SBS login
        /// inside ProcessLBSLogonResponse before this method returns.
        /// </summary>
        public bool ConnectToLBSServer()
        {
            // A single Receive into 256 bytes, so at most 243 bytes of payload can follow the
            // 13-byte prefix.
            Byte[] strIP = new Byte[256];
            Byte[] b = null;
            Byte[] dataBuffer = new Byte[5];
            Int32 nCompressMsgLength;

            try
            {
                // This inner catch covers only DNS resolution and connecting, so those failures
                // get their own alert text.
                try
                {

                    IPHostEntry IPHost;
                    IPHost = Dns.Resolve(AppConstants.m_strLBSDNSAddress);

                    // Blocking Connect throws when it fails, so the first failing address raises
                    // an exception and ends the whole attempt through the catch; the break leaves
                    // after the first success.
                    foreach (IPAddress ip in IPHost.AddressList)
                    {
                        IPEndPoint ep = new IPEndPoint(ip, Convert.ToInt32(AppConstants.m_strLBSPort));
                        LBSSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        LBSSocket.Connect(ep);
                        if (LBSSocket.Connected == true)
                            break;
                    }
                }
                catch (Exception)
                {
                    // Clearing the flag lets a later login attempt be started again.
                    AppConstants.m_bSentLoginRequest = false;
                    AppConstants.ShowAlert("DNS Resolve Error, please check GPRS connection.", "MVMP");
                    return false;
                }

                // If resolution returned no addresses, LBSSocket is still null here and the access
                // throws, which the outer catch reports as a connection failure.
                if (LBSSocket.Connected)
                {
                    // If GetLBSRequest returned null, Send throws ArgumentNullException and the
                    // outer catch handles it.
                    m_btSendData = GetLBSRequest();
                    LBSSocket.Send(m_btSendData);

                    // Reads whatever arrived in one call; a reply split across several TCP
                    // segments is treated as short and rejected by the checks below.
                    int nReceived = LBSSocket.Receive(strIP);
                    // Bytes 8 to 12 hold the length digits, so fewer than 13 bytes cannot contain
                    // even the prefix.
                    if (nReceived < 13)
                        throw new InvalidDataException("Incomplete LBS response.");
                    // Copies the five bytes at offsets 8 to 12 that carry the payload length as
                    // ASCII text.
                    Buffer.BlockCopy(strIP, 8, dataBuffer, 0, 5);
                    // Example: text "00100" gives 100. Non-digit text makes Convert.ToInt32 throw
                    // FormatException, caught by the outer handler.
                    nCompressMsgLength = Convert.ToInt32(Encoding.ASCII.GetString(dataBuffer, 0, dataBuffer.Length));
                    // Rejects lengths the buffer cannot back. Example: with 120 bytes received, up
                    // to 107 is accepted, so 100 passes and bytes 13 to 112 are copied.
                    if (nCompressMsgLength < 0 || nCompressMsgLength > nReceived - 13)
                        throw new InvalidDataException("Invalid LBS response length.");

                    // An exact-size array, so the decompressor sees only the payload and no
                    // trailing bytes from the receive buffer.
                    b = new Byte[nCompressMsgLength];
                    Buffer.BlockCopy(strIP, 13, b, 0, nCompressMsgLength);

                    string str = Encoding.ASCII.GetString(b, 0, b.Length);
                    // The payload is decompressed before parsing, mirroring the Compress step
                    // GetLBSRequest applies on the way out.
                    b = Decompress(b);
                    ProcessLBSLogonResponse(b);

                    // The LBS socket is released only after ProcessLBSLogonResponse has returned,
                    // so it stays open during the interactive connect and SBS login that the
                    // response handler starts.
                    if (LBSSocket != null)
                    {
                        LBSSocket.Shutdown(SocketShutdown.Both);
                        LBSSocket.Close();
                        LBSSocket = null;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                AppConstants.m_bSentLoginRequest = false;
                AppConstants.ShowAlert("Can not connect. Please check GPRS Network.", "MVMP");
                return false;
            }
        }

        /// <summary>
        /// Returns true only when InteractiveSocket ends up connected. An existing connected socket
        /// is reused without resolving DNS again. Only SocketException from the resolve/connect
        /// stage is turned into a status message; other exceptions there, such as a non-numeric
        /// port string in Convert.ToInt32, propagate to the caller.
        /// </summary>
        public bool ConnectToInteractiveServer()
        {
            // A null socket (first call) and a dropped connection both lead to a fresh resolve and
            // connect.
            if (InteractiveSocket == null || !InteractiveSocket.Connected)
            {
                try
                {
                    IPHostEntry IPHost;
                    IPHost = Dns.Resolve(AppConstants.m_strSBSDNSAddress);

                    // As in the LBS path, a throwing Connect on any address aborts through the
                    // catch instead of trying the next address.
                    foreach (IPAddress ip in IPHost.AddressList)
                    {
                        IPEndPoint ep = new IPEndPoint(ip, Convert.ToInt32(AppConstants.m_strSBSPort));
                        InteractiveSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        InteractiveSocket.Connect(ep);
                        if (InteractiveSocket.Connected == true)
                            break;
                    }
                }
                catch (SocketException)
                {
                    // Reports the failure on the status bar and marks the connection as down
                    // before returning false.
                    Utilities.DisplayStatusBar("Gateway Server not found. Check GPRS Settings. ");
                    Utilities.ConnectionStatusUpdate(false);
                    return false;
                }
            }
            // If DNS yielded no addresses, InteractiveSocket is null here and the
            // NullReferenceException is logged and turned into false.
            try
            {
                // The receive step runs through the shared instance in
                // AppConstants.m_objProcessMessage, not necessarily this one, and only when
                // connected.
                if (InteractiveSocket.Connected)
                    AppConstants.m_objProcessMessage.InteractiveSocketReceiveMessage();
                return InteractiveSocket.Connected;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ProcessMessage ConnectToInteractiveServer " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Parses the decompressed LBS reply by fixed offsets: 18 header bytes, 12 bytes of version
        /// text, two Int32 values (the second is the error code), then 256 bytes of reply text, 16
        /// of user id, 51 of server address and an Int32 port, 365 bytes in all. BinaryReader reads
        /// little-endian, so each integer passes through NetworkToHostOrder to undo the big-endian
        /// wire order. A payload shorter than this makes ReadInt32 throw EndOfStreamException,
        /// which reaches ConnectToLBSServer's catch.
        /// </summary>
        public void ProcessLBSLogonResponse(Byte[] f_btByteArr)
        {
            Byte[] btField = null;

            Stream stream = new MemoryStream(f_btByteArr);
            BinaryReader binaryReader = new BinaryReader(stream);
            binaryReader.BaseStream.Position = 0;

            // Header fields not needed here are still read so the stream advances past them; the
            // results are discarded.
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt16());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            // The message code at offset 10 decides below whether this is the expected LBS logon
            // response.
            int nMessageCode = IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());

            // Fixed-width text fields are NUL-padded; RemoveNull is applied to strip the padding
            // from each decoded string.
            btField = new Byte[12];
            binaryReader.Read(btField, 0, btField.Length);
            string strMsgVersion = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));
            // Skipped Int32 between the version text and the error code, read only to keep the
            // offsets aligned.
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            int nErrorCode = IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());

            // The 256-byte reply text is shown on the status bar below whether or not the login
            // succeeded.
            btField = new Byte[256];
            binaryReader.Read(btField, 0, btField.Length);
            string strReplyText = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));

            btField = new Byte[16];
            binaryReader.Read(btField, 0, btField.Length);
            string strUserId = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));

            // The 51-byte server address becomes the DNS name or IP that
            // ConnectToInteractiveServer resolves.
            btField = new Byte[51];
            binaryReader.Read(btField, 0, btField.Length);
            string strServerAddress = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));

            // Read as a big-endian Int32 and later stored as its decimal string, such as
            // 0x00001F90 giving "8080".
            int nPortNo = IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());

            Utilities.DisplayStatusBar(strReplyText);

            // Address and port are stored before the success check, so even an error reply
            // replaces the previously stored values.
            AppConstants.m_strSBSDNSAddress = strServerAddress;
            AppConstants.m_strSBSPort = nPortNo.ToString();
            // Both conditions must hold: the code must be USER_LBS_LOGON_RESPONSE and the error
            // code exactly 0; anything else takes the else branch.
            if ((nMessageCode.Equals(Constants.CInfoFeedConstants.USER_LBS_LOGON_RESPONSE)) && (nErrorCode.Equals(0)))
            {
                // An empty address or a port of "0" skips the interactive connection silently,
                // leaving the login-sent flag as it was.
                if ((AppConstants.m_strSBSDNSAddress != string.Empty) && (AppConstants.m_strSBSPort != "0"))
                {
                    ConnectToInteractiveServer();
                    SendSBSLoginRequest();
                }
            }
            else
            {
                // A rejected login clears the flag so the user can retry, and CloseSocket is
                // called.
                AppConstants.m_bSentLoginRequest = false;
                CloseSocket();
            }
        }

        /// <summary>
        /// Uses the same 18-byte header, 12-byte version, two Int32 values and 256-byte reply text
        /// layout as the LBS reply, but stops there. Position is set to 0, so the stream must be
        /// seekable and hold the whole message from its start; it is not disposed here, so the
        /// caller keeps ownership.
        /// </summary>
        public void ProcessSBSLogonResponse(Stream f_objStream)
        {
            Byte[] btField = null;

            BinaryReader binaryReader = new BinaryReader(f_objStream);
            // Rewinding means a stream already read to its end by the caller is still parsed from
            // its first byte.
            binaryReader.BaseStream.Position = 0;

            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt16());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            int nMessageCode = IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            btField = new Byte[12];
            binaryReader.Read(btField, 0, btField.Length);
            string strMsgVersion = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));
            IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            int nErrorCode = IPAddress.NetworkToHostOrder(binaryReader.ReadInt32());
            btField = new Byte[256];
            binaryReader.Read(btField, 0, btField.Length);
            string strReplyText = Utilities.RemoveNull(Encoding.ASCII.GetString(btField, 0, btField.Length));

            Utilities.DisplayStatusBar(strReplyText);

            // Success requires the USER_LOGON_RESPONSE code with error code 0; the reply text has
            // already been displayed either way.
            if ((nMessageCode.Equals(Constants.CInfoFeedConstants.USER_LOGON_RESPONSE)) && (nErrorCode.Equals(0)))
            {
                // The third stage of the login: the stored user id, password and new password are
                // sent, with an empty string as the fourth argument.
                SendLoginRequest(AppConstants.m_strUserId, AppConstants.m_strPassword, AppConstants.m_strNewPassword, string.Empty);
            }
            else
            {
                // Same failure handling as the LBS reply: the login can be retried and CloseSocket
                // is called.
                AppConstants.m_bSentLoginRequest = false;
                CloseSocket();
            }
        }

        #region Keep Alive Functions

        /// <summary>
        /// Tick handler for timerKeepAlive. Any exception, including a NullReferenceException when
        /// InteractiveSocket has never been created, is swallowed, so a failed tick simply waits
        /// for the next one 90 seconds later.
        /// </summary>
        public void CheckAndSendKeepAlive(object sender, EventArgs e)
        {
            try
            {
                // Connected reflects the state after the last socket operation, so a silently
                // dropped link may still read true until a send fails.
                if (InteractiveSocket.Connected != true)
                    return;

                tagInfoFeedMsgHeader objtagInfoFeedMsgHeader = new tagInfoFeedMsgHeader();

                objtagInfoFeedMsgHeader.m_nSegmentId = 1;
                objtagInfoFeedMsgHeader.m_nMsgCategory = 1;
                objtagInfoFeedMsgHeader.m_nInstrumentType = 1;
                // The message code is the only field that marks this header as a keep-alive;
                // segment, category and instrument type are fixed at 1.
                objtagInfoFeedMsgHeader.m_nMsgCode = Constants.CInfoFeedConstants.USER_KEEP_ALIVE;
                // The length is fixed at 34 rather than computed from the serialized header.
                objtagInfoFeedMsgHeader.m_nMsgLength = 34;
                objtagInfoFeedMsgHeader.m_nMsgTimeStamp = 0;


                // Rebuilt on every tick, so each keep-alive is a freshly serialized header.
                byte[] m_btkeepAliveData = objtagInfoFeedMsgHeader.ToByteArray();

                m_btkeepAliveData = Compress(m_btkeepAliveData);

                // Stored in the shared AppConstants field before the send call;
                // SendKeepAliveRequest takes no argument, so it has to be filled first.
                AppConstants.m_btKeepAliveData = AppendHeaderTrailer(m_btkeepAliveData);

                // Called only after the buffer above is set; reordering these two lines would send
                // the previous tick's data or null.
                SendKeepAliveRequest();
            }
            catch (Exception)
            { }
        }

        #endregion

        #region Format Logon Message

        /// <summary>
        /// Builds the uncompressed LBS logon body in big-endian order and returns it compressed and
        /// framed, or null on any exception. The body totals 91 bytes: an 18-byte header, 12 zero
        /// bytes, Int32 91, 16-byte user id, 16-byte password, Int32 4 and a 21-byte version field.
        /// Its header layout matches what ProcessLBSLogonResponse skips on the reply.
        /// </summary>
        public Byte[] GetLBSRequest()
        {
            try
            {
                int nPorno = 0;
                byte[] strMacIP = new byte[12];
                int nMessageCode = Constants.CInfoFeedConstants.USER_LBS_LOGON_REQUEST;

                byte[] tempArray;

                System.IO.MemoryStream objMemStream = new System.IO.MemoryStream();

                System.IO.BinaryWriter objBinaryWriter = new System.IO.BinaryWriter(objMemStream);

                // BinaryWriter writes little-endian, so HostToNetworkOrder is applied to every
                // integer to put it in network byte order.
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(1));
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder((short)1));
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(1));
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(nMessageCode));
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(nPorno));
                // A new array is all zeros, so these 12 bytes go out as zeros.
                objBinaryWriter.Write(strMacIP);
                // The constant written here is 91, the same as the body size worked out above.
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(91));

                // Trim removes surrounding whitespace before encoding; a null user id or password
                // throws here, and the catch returns null.
                string strUserId = AppConstants.m_strUserId.Trim();
                string strPassword = AppConstants.m_strPassword.Trim();
                byte[] byUserNameArray = GetBytes(strUserId);
                byte[] byLoginPassword = GetBytes(strPassword);
                byte[] byproductver = GetBytes("3.5");

                // New arrays are zero-filled, so shorter values are NUL-padded to 16 bytes. A
                // value encoding to more than 16 bytes makes BlockCopy throw ArgumentException and
                // the method returns null.
                tempArray = new byte[16];
                Buffer.BlockCopy(byUserNameArray, 0, tempArray, 0, byUserNameArray.Length);
                objBinaryWriter.Write(tempArray);

                tempArray = new byte[16];
                Buffer.BlockCopy(byLoginPassword, 0, tempArray, 0, byLoginPassword.Length);
                objBinaryWriter.Write(tempArray);

                // Fixed Int32 value 4, written between the password and the version field.
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(4));

                // "3.5" occupies 3 of the 21 bytes; the rest stay zero.
                tempArray = new byte[21];
                Buffer.BlockCopy(byproductver, 0, tempArray, 0, byproductver.Length);
                objBinaryWriter.Write(tempArray);

                // Compression applies to the whole body and framing is added afterwards, so the
                // framing stays uncompressed around the packed body.
                byte[] data = objMemStream.ToArray();
                data = Compress(data);
                return AppendHeaderTrailer(data);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region FormatData

        /// <summary>
        /// Returns the request tail for f_objTagData: a fixed six-byte prefix followed by fields
        /// chosen by m_nSegmentId and then m_nInstrumentId. A segment or instrument id with no
        /// matching case yields only the prefix, not null. Any exception, such as a string longer
        /// than its fixed field, is logged and gives null. Each call runs exactly one case, so the
        /// buffers declared up front are still zero-filled when that case uses them.
        /// </summary>
        private Byte[] FormatTailer(TagData f_objTagData)
        {
            Byte[] objSendByteData = null;

            try
            {
                System.IO.MemoryStream objMemStream = new System.IO.MemoryStream();
                System.IO.BinaryWriter objBinaryWriter = new System.IO.BinaryWriter(objMemStream);

                Byte[] byRespondentParticipantTypeCode = new Byte[7];
                Byte[] byOptionType = new Byte[3];
                Byte[] byMarketType = new Byte[1];
                Byte[] bySymbol = new Byte[11];
                Byte[] bySeries = new Byte[3];
                Byte[] tempArr;

                // HostToNetworkOrder(0) is 0, so after the cast this writes two zero bytes,
                // followed by a big-endian Int32 1.
                objBinaryWriter.Write((Int16)IPAddress.HostToNetworkOrder(0));
                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(1));

                // Integers are written big-endian. Strings are copied into zero-padded arrays
                // whose size is the field width on the wire.
                switch (f_objTagData.m_nSegmentId)
                {
                    // Segment 3 sends only the code for instrument ids 1 and -1; other ids add
                    // nothing after the prefix.
                    case 3:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1: //for Futures
                                objBinaryWriter.Write((IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode)));
                                break;

                            case -1:
                                objBinaryWriter.Write((IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode)));
                                break;
                        }
                        break;

                    // Instrument id 1 sends the code, a 3-byte series and a 1-byte market type; id
                    // 2 adds the 7-byte name, expiry and strike before the option and market type.
                    case 4: //for Options
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                tempArr = Utilities.GetBytes(f_objTagData.m_strSeries);
                                Buffer.BlockCopy(tempArr, 0, bySeries, 0, tempArr.Length);
                                objBinaryWriter.Write(bySeries);

                                tempArr = Utilities.GetBytes(f_objTagData.m_strMarketType);
                                Buffer.BlockCopy(tempArr, 0, byMarketType, 0, tempArr.Length);
                                objBinaryWriter.Write(byMarketType);
                                break;

                            case 2:
                                objBinaryWriter.Write((IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode)));

                                tempArr = Utilities.GetBytes(f_objTagData.m_strInstrumentName);
                                Buffer.BlockCopy(tempArr, 0, byRespondentParticipantTypeCode, 0, tempArr.Length);
                                objBinaryWriter.Write(byRespondentParticipantTypeCode);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));

                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                tempArr = Utilities.GetBytes(f_objTagData.m_strMarketType);
                                Buffer.BlockCopy(tempArr, 0, byMarketType, 0, tempArr.Length);
                                objBinaryWriter.Write(byMarketType);
                                break;

                            case -1:
                                objBinaryWriter.Write((IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode)));
                                break;

                            // Code followed by a 26-byte symbol field.
                            case 4:
                                objBinaryWriter.Write((IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode)));

                                Byte[] bySymbol1 = new Byte[26];
                                // Each '#' is sent as '^' in this segment, so "AB#C" goes out as
                                // "AB^C".
                                string substr = f_objTagData.m_strSymbol.Replace('#', '^');
                                tempArr = Utilities.GetBytes(substr);
                                Buffer.BlockCopy(tempArr, 0, bySymbol1, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol1);
                                break;
                        }
                        break;

                    // Instrument id 1 allocates fresh arrays and sends the full contract: 7-byte
                    // name, expiry, strike, 3-byte option type, 1-byte market type and 11-byte
                    // symbol. Id 2 sends only the code and symbol, and ids -1 and -2 only the
                    // code.
                    case 9:   //BEST Bid and Ask
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                byRespondentParticipantTypeCode = new Byte[7];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strInstrumentName);
                                Buffer.BlockCopy(tempArr, 0, byRespondentParticipantTypeCode, 0, tempArr.Length);
                                objBinaryWriter.Write(byRespondentParticipantTypeCode);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));

                                byOptionType = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                byMarketType = new Byte[1];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strMarketType);
                                Buffer.BlockCopy(tempArr, 0, byMarketType, 0, tempArr.Length);
                                objBinaryWriter.Write(byMarketType);

                                bySymbol = new Byte[11];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                                Buffer.BlockCopy(tempArr, 0, bySymbol, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol);
                                break;

                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                bySymbol = new Byte[11];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                                Buffer.BlockCopy(tempArr, 0, bySymbol, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol);
                                break;

                            case -1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                break;

                            case -2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                break;
                        }
                        break;

                    // Id 1 sends code, underlying id, 3-byte option type, expiry and strike; id 2
                    // stops after the underlying id; ids -1 and -2 send only the code.
                    case 2: //Market Index
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nIdentifierOfUnderlying));

                                byOptionType = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));
                                break;

                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nIdentifierOfUnderlying));
                                break;

                            case -1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                break;

                            case -2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                break;
                        }
                        break;

                    // Ids 1, 2 and 4 share one layout; id 3 sends the market type as a big-endian
                    // Int16 plus a 3-byte series; id -3 sends only the code.
                    case 34: //Market Watch
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nIdentifierOfUnderlying));

                                byOptionType = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));
                                break;

                            case 3:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                // The market type must be numeric text in Int16 range. "5" gives
                                // 5, while "" or "N" throws FormatException and the method returns
                                // null.
                                short TempShort = Convert.ToInt16(f_objTagData.m_strMarketType);
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(TempShort));

                                bySeries = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSeries);
                                Buffer.BlockCopy(tempArr, 0, bySeries, 0, tempArr.Length);
                                objBinaryWriter.Write(bySeries);
                                break;

                            case -3:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                break;

                            case 4:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nIdentifierOfUnderlying));

                                byOptionType = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));
                                break;
                        }
                        break;

                    // Ids 1 and 2 send the full contract with the market type as a 1-byte text
                    // field, unlike the numeric Int16 of segment 34.
                    case 35:  // Market Watch
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                tempArr = Utilities.GetBytes(f_objTagData.m_strInstrumentName);
                                Buffer.BlockCopy(tempArr, 0, byRespondentParticipantTypeCode, 0, tempArr.Length);
                                objBinaryWriter.Write(byRespondentParticipantTypeCode);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));

                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                tempArr = Utilities.GetBytes(f_objTagData.m_strMarketType);
                                Buffer.BlockCopy(tempArr, 0, byMarketType, 0, tempArr.Length);
                                objBinaryWriter.Write(byMarketType);
                                break;
                        }
                        break;

                    // Only instrument ids 1 and 3 append anything: the code and a 41-byte symbol.
                    case 17:  //Snap Quote Request
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 3:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol3 = new Byte[41];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                                Buffer.BlockCopy(tempArr, 0, bySymbol3, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol3);
                                break;
                        }
                        break;

                    // The only segment with no instrument switch, so every instrument id gets the
                    // code and a 41-byte symbol.
                    case 7: //iNSTRUMENT sEARCH
                        objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                        Byte[] bySymbol4 = new Byte[41];
                        tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                        Buffer.BlockCopy(tempArr, 0, bySymbol4, 0, tempArr.Length);
                        objBinaryWriter.Write(bySymbol4);
                        break;

                    // These four segments share one layout, and only instrument id 1 appends to
                    // the prefix.
                    case 10: //Option Futures Chain Stream
                    case 52: //Put Call Order Book Refresh Stream
                    case 55: //PCR Total
                    case 56: //MWPL Stats
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1: //for put call values
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nIdentifierOfUnderlying));

                                byOptionType = new Byte[3];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strOptionType);
                                Buffer.BlockCopy(tempArr, 0, byOptionType, 0, tempArr.Length);
                                objBinaryWriter.Write(byOptionType);

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nExpiryDate));

                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nStrikePrice));
                                break;
                        }
                        break;

                    // Before encoding, '#' becomes ':' and '*' becomes a backslash, so "AB#C*D" is
                    // sent as "AB:C\D" in a 21-byte field.
                    case 5: //Futures Chain Stream 
                    case 8: // Most Active Stock Option Stream + Stock Timeline
                    case 45:
                    case 46:
                    case 48:
                    case 54:
                    case 57:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol7 = new Byte[21];
                                string strSymbolName = f_objTagData.m_strSymbol.Replace('#', ':');
                                strSymbolName = strSymbolName.Replace('*', '\\');
                                tempArr = Utilities.GetBytes(strSymbolName);
                                Buffer.BlockCopy(tempArr, 0, bySymbol7, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol7);
                                break;
                        }
                        break;

                    // Same symbol encoding as the group above, but only for instrument ids 1 and
                    // 2.
                    case 49:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol7 = new Byte[21];
                                string strSymbolName = f_objTagData.m_strSymbol.Replace('#', ':');
                                strSymbolName = strSymbolName.Replace('*', '\\');
                                tempArr = Utilities.GetBytes(strSymbolName);
                                Buffer.BlockCopy(tempArr, 0, bySymbol7, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol7);
                                break;
                        }
                        break;

                    case 50:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol7 = new Byte[21];
                                string strSymbolName = f_objTagData.m_strSymbol.Replace('#', ':');
                                strSymbolName = strSymbolName.Replace('*', '\\');
                                tempArr = Utilities.GetBytes(strSymbolName);
                                Buffer.BlockCopy(tempArr, 0, bySymbol7, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol7);
                                break;
                        }
                        break;

                    case 13:
                        //for Most Active Futures                       
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol7 = new Byte[21];
                                string strSymbolName = f_objTagData.m_strSymbol.Replace('#', ':');
                                strSymbolName = strSymbolName.Replace('*', '\\');
                                tempArr = Utilities.GetBytes(strSymbolName);
                                Buffer.BlockCopy(tempArr, 0, bySymbol7, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol7);
                                break;
                        }
                        break;

                    // Unlike segments 5, 8, 13 and 49, the symbol here is sent without any
                    // character substitution.
                    case 12: //for Most Active Stocks
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 2:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));

                                Byte[] bySymbol7 = new Byte[21];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                                Buffer.BlockCopy(tempArr, 0, bySymbol7, 0, tempArr.Length);
                                objBinaryWriter.Write(bySymbol7);
                                break;
                        }
                        break;

                    // Id 1 sends the code, a 31-byte unique identifier and the symbol in a second
                    // 31-byte field.
                    case 60:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                objBinaryWriter.Write(IPAddress.HostToNetworkOrder(f_objTagData.m_nFTCode));


                                Byte[] byUniqueIdentifier = new Byte[31];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strUniqueIdentifier);
                                Buffer.BlockCopy(tempArr, 0, byUniqueIdentifier, 0, tempArr.Length);
                                objBinaryWriter.Write(byUniqueIdentifier);


                                Byte[] byStockNameSearchKeyWord = new Byte[31];
                                tempArr = Utilities.GetBytes(f_objTagData.m_strSymbol);
                                Buffer.BlockCopy(tempArr, 0, byStockNameSearchKeyWord, 0, tempArr.Length);
                                objBinaryWriter.Write(byStockNameSearchKeyWord);
                                break;
                        }
                        break;

                }

                // Taken only after every write succeeded; a partial buffer is never returned
                // because any exception skips this line.
                objSendByteData = objMemStream.ToArray();
            }
            catch (Exception e)
            {
                // The error is logged and null is returned, so the caller must handle a null tail.
                AppConstants.PrintLog("FormatData " + e.ToString());
                objSendByteData = null;
            }
            return objSendByteData;
        }

        #endregion
    }
}
