/*
 * Sends subscription requests to the backend and turns the socket byte stream into feed updates
 * that are handed to per-structure handlers. An outgoing real-time request is built from a header
 * and a tailer. It is compressed, wrapped, and then handed to SendDataInteractive through the
 * shared AppConstants.m_btSendData. Incoming data is driven by a timer: each tick takes one raw
 * chunk from AppConstants.m_qInteractiveSocketData under AppConstants.m_objForDataQLock, and
 * RecieveMessage appends it to the carry-over buffer m_btDatabuffer, unwraps one <DATA> frame,
 * decompresses it and splits it into messages on m_objMsgBtArrayQueue. The same tick then dequeues
 * one message and routes it to ProcessMessageDataNormal, or, for info type 7, to
 * ProcessMessageDataLLF, which picks an update structure by packet type, segment and structure id.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SOLRILIN
{
    public partial class ProcessMessage
    {
        #region "Nifty50 Request"
        /// <summary>
        ///  Send the request to the APP Server. 
        /// </summary>
        /// <returns>True: Success, False: Failure</returns>
        public bool SendNifty50Request()
        {
            try
            {
                string strData = String.Empty;
                string strVPath = String.Empty;

                // The request body starts empty, so it carries only what AppendUserIdSessionId
                // adds to it.
                strData = AppendUserIdSessionId(strData);
                strVPath = AppConstants.m_objAppSettings.m_strVirtualDirectory
                    + AppConstants.STR_URL_Nifty50;

                // The request is issued by constructing a DownloadHTTP and storing it in
                // AppConstants.m_objDownloadHTTP. True is returned as soon as the constructor
                // returns, so true means no exception was raised here, not that a reply arrived.
                AppConstants.m_objDownloadHTTP = new
                    DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName,
                    strVPath, strData);

                return true;
            }
            catch (Exception objEx)
            {
                // Any exception, for example one thrown by the DownloadHTTP constructor, is logged
                // and becomes a false result instead of reaching the caller.
                AppConstants.WriteLog("ProcessMessage SendBSE30Request "
                    + objEx.ToString());

                return false;
            }
        }
        #endregion

        #region "StopRealTimeRequest"
        /// <summary>
        /// Stop the Real Time Request. 
        /// </summary>
        /// <param name="f_objTagData">Object of TagData</param>
        public void SendStopRealTimeRequest(TagData f_objTagData, int f_nReqType)
        {
            // For a key that m_profilelist reports an alert for, no stop header is built or sent,
            // and the subscription made by SendStartRealTimeRequest is left as it is.
            if (m_profilelist.ifAlertExists(f_objTagData.m_strKeyOfData))
            {
                return;
            }
            
            byte[] btHeader;
            // The middle argument 1 is the value this stop path uses; SendStartRealTimeRequest
            // passes 0 for its start header, and f_nReqType passes through unchanged.
            btHeader = FormatHeader(f_objTagData, 1, f_nReqType);
            SendRequest(btHeader, f_objTagData);
        }
        #endregion

        #region "StartRealTimeRequest"
        /// <summary>
        /// Start the Real Time Request. 
        /// </summary>
        /// <param name="f_objTagData">Object of TagData</param>
        public void SendStartRealTimeRequest(TagData f_objTagData, int f_nReqType)
        {
            byte[] btHeader;
            // When an alert exists for the key, a header with flag 1 and request type 0 is sent
            // first, followed by the start request below. The start request is sent in both cases,
            // so a key with an alert produces two sends in that order.
            if (m_profilelist.ifAlertExists(f_objTagData.m_strKeyOfData))
            {
                btHeader = FormatHeader(f_objTagData, 1, 0);
                SendRequest(btHeader, f_objTagData);
            }
            // Flag 0 is what separates this start header from the header built with 1 in
            // SendStopRealTimeRequest.
            btHeader = FormatHeader(f_objTagData, 0, f_nReqType);
            SendRequest(btHeader, f_objTagData);
        }
        #endregion

        #region "Send Request Interactive"

        /// <summary>
        /// Starts the Real Time request
        /// </summary>
        /// <param name="f_btHeader">Byte Array header</param>
        /// <param name="f_objTagData">Reference object of TagData</param>
        public void SendRequest(byte[] f_btHeader, TagData f_objTagData)
        {
            // The tailer comes from the same TagData as the header, so both parts describe one
            // request.
            byte[] btTailer = FormatTailer(f_objTagData);

            // The plain request is the header bytes followed directly by the tailer bytes. For a
            // 10-byte header and a 20-byte tailer the buffer is 30 bytes, with the tailer starting
            // at offset 10.
            byte[] btFormattedRequest = new byte[f_btHeader.Length + btTailer.Length];


            System.Buffer.BlockCopy(f_btHeader, 0, btFormattedRequest, 0, f_btHeader.Length);
            System.Buffer.BlockCopy(btTailer, 0, btFormattedRequest,
                f_btHeader.Length, btTailer.Length);

            // Compression covers header and tailer together. It runs before AppendHeaderTrailer,
            // so the outer wrapping added next is not passed through Compress.
            btFormattedRequest = Compress(btFormattedRequest);

            // The finished bytes are stored in the shared AppConstants.m_btSendData, and
            // SendDataInteractive is then called with no arguments. The field therefore has to be
            // assigned first, and each SendRequest call replaces its previous value.
            AppConstants.m_btSendData = AppendHeaderTrailer(btFormattedRequest);
            SendDataInteractive();
        }

        #endregion

        #region "Timer Interactive Tick"
        /// <summary>
        /// Handles the Timer Tick
        /// </summary>
        public void timerInteractiveSocket_Tick(Object sender, EventArgs e)
        {
            // Each tick does at most one unit of work per stage: one raw chunk goes into
            // RecieveMessage and one parsed message goes out to a handler. Anything else queued
            // waits for later ticks.
            try
            {
                // On a dropped connection both timers are switched off, but the rest of this tick
                // still runs, so data already queued gets one more pass.
                if (!InteractiveSocket.Connected)
                {
                    timerInteractiveSocket.Enabled = false;
                    timerKeepAlive.Enabled = false;
                }

                if (AppConstants.m_qInteractiveSocketData.Count > 0)
                {
                    try
                    {
                        // The dequeue and the whole RecieveMessage call run while
                        // AppConstants.m_objForDataQLock is held, so a chunk is fully merged and
                        // split before the lock is released.
                        lock (AppConstants.m_objForDataQLock)
                        {
                            // The chunk is kept in the m_btBufferArray field. RecieveMessage
                            // merges it into m_btDatabuffer and may add zero or more messages to
                            // m_objMsgBtArrayQueue.
                            m_btBufferArray = (byte[])AppConstants.m_qInteractiveSocketData.Dequeue();
                            RecieveMessage(m_btBufferArray);
                        }
                    }
                    catch (Exception objEx)
                    {
                        // A failure here ends the session. Login is cleared, the shutdown is
                        // flagged abnormal unless AppConstants.m_bLogOff is already set, the
                        // socket is closed and logoff runs. The tick then returns without touching
                        // the message queue.
                        AppConstants.WriteLog("timerInteractiveSocket_Tick " + objEx.ToString());
                        AppConstants.m_bOnlineLogin = false;
                        if (!AppConstants.m_bLogOff)
                            AppConstants.m_bAbnormalShutdown= true;
                        CloseSocket();
                        Utilities.Logoff();
                        return;
                    }
                }

                // One decompressed frame can queue several messages, but only one is handled per
                // tick.
                if (m_objMsgBtArrayQueue.Count > 0)
                {
                    byte[] btMessage = (byte[])m_objMsgBtArrayQueue.Dequeue();
                    // The first byte packs two 4-bit fields: the high nibble selects the message
                    // family and the low nibble is passed to processDataType. For 0x7A (122), 122
                    // >> 4 = 7 and 122 - (7 << 4) = 10.
                    int nTemp = btMessage[0];
                    int nTagInfoType = nTemp >> 4;
                    int nTagBodyType = nTemp - (nTagInfoType << 4);

                    // Info type 7 messages are read field by field from a stream; every other type
                    // goes to ProcessMessageDataNormal as raw bytes.
                    if (nTagInfoType == 7)
                    {
                        MemoryStream objMemoryData = new MemoryStream(btMessage);
                        BinaryReader objReader = new BinaryReader(objMemoryData);
                        // Skips the type byte that was already decoded above.
                        objReader.ReadByte();
                        // Reads the length field using the body-type encoding. The value is
                        // discarded; the call only moves the reader to the packet count that
                        // ProcessMessageDataLLF reads first. RecieveMessage reads the same field
                        // to size each message.
                        Utilities.processDataType(objReader, nTagBodyType, 0);
                        this.ProcessMessageDataLLF(objReader);
                    }
                    else
                        this.ProcessMessageDataNormal(btMessage);
                }
            }
            catch (Exception objEx)
            {
                // Exceptions from the message handlers, including ProcessMessageDataLLF, end up
                // here and are only logged. The message has already been dequeued and is not
                // retried.
                AppConstants.WriteLog("ProcessMessage timerInteractiveSocket_Tick " + objEx.ToString());
            }
        }
        #endregion

        #region "ReceiveMessage"
        /// <summary>
        /// Receive the messages from BackendServer
        /// Collects the received data, decompresses each complete block and
        /// queues the contained messages.
        /// </summary>

        /// <param name="f_btDeCompressedData">Byte Array of received data.</param>
        /// <returns>Short (0: Messages queued, 1: Nothing queued, -1: Failure )</returns>
        public short RecieveMessage(byte[] f_btDeCompressedData)
        {
            byte[] btDatabuffer = null;
            byte[] btBufferArray = null;
            byte[] btMessageLengthString = new byte[5];
            int nMessageLength = 0;
            int nStringLength = 0;

            string strTemp = String.Empty;
            try
            {
                // New bytes are appended to m_btDatabuffer, which persists between calls and holds
                // any partial frame. A null or empty argument adds nothing but still lets a frame
                // that is already buffered be parsed.
                if (f_btDeCompressedData != null)
                {
                    if (f_btDeCompressedData.Length > 0)
                    {
                        nStringLength = f_btDeCompressedData.Length;
                        btDatabuffer = new byte[nStringLength];
                        System.Buffer.BlockCopy(f_btDeCompressedData, 0, btDatabuffer, 0,
                            nStringLength);

                        // Old and new data are joined in order. With 30 bytes carried over and 50
                        // arriving, the buffer becomes 80 bytes, with the new data starting at
                        // offset 30.
                        if (m_btDatabuffer != null && m_btDatabuffer.Length > 0)
                        {
                            btBufferArray = new byte[m_btDatabuffer.Length + nStringLength];
                            System.Buffer.BlockCopy(m_btDatabuffer, 0, btBufferArray, 0,
                                m_btDatabuffer.Length);
                            System.Buffer.BlockCopy(btDatabuffer, 0, btBufferArray,
                                m_btDatabuffer.Length, nStringLength);

                            m_btDatabuffer = new byte[btBufferArray.Length];
                            System.Buffer.BlockCopy(btBufferArray, 0, m_btDatabuffer, 0,
                                btBufferArray.Length);
                        }
                        else
                        {
                            m_btDatabuffer = new byte[nStringLength];
                            System.Buffer.BlockCopy(btDatabuffer, 0, m_btDatabuffer, 0,
                                nStringLength);
                        }
                    }
                }

                // Nothing has been buffered yet, so there is nothing to parse and no message is
                // queued.
                if (m_btDatabuffer == null || m_btDatabuffer.Length <= 0)
                {
                    return 1;
                }

                // The opening marker is searched in a string view of the buffer. The position
                // found is then used as a byte offset into m_btDatabuffer.
                strTemp = Utilities.GetString(m_btDatabuffer);

                // Without the opening marker the buffer is kept untouched and 1 is returned. Bytes
                // in front of the marker are dropped only when a complete frame is consumed below.
                int index = strTemp.IndexOf("<DATA>\r\n");
                if (index < 0) // 8 is the length of <DATA>\r\n
                {
                    return 1;
                }

                // After the marker a frame holds a 5-byte text length, that many payload bytes,
                // and the 9-byte closing tag \r\n</DATA>. Example: a marker at 0 gives index 8,
                // the length text "  120" gives 120, and the frame needs 8 + 5 + 120 + 9 = 142
                // bytes.
                index += 8;
                // Too few bytes for the length field means more data must arrive before anything
                // can be parsed.
                if (m_btDatabuffer.Length < index + 5)
                {

                    return 1;
                }

                System.Buffer.BlockCopy(m_btDatabuffer, index, btMessageLengthString, 0, 5);

                // The length is space-padded digit text. Non-numeric text throws a
                // FormatException, which the catch below turns into a cleared buffer and -1.
                nMessageLength = int.Parse(Utilities.GetString(btMessageLengthString).Trim());
                // An incomplete payload or closing tag returns 1 and keeps everything buffered; in
                // the example, a buffer under 142 bytes waits for the next chunk.
                if (m_btDatabuffer.Length < index + 5 + nMessageLength + 9)
                {
                    return 1;
                }

                byte[] btTemp = new byte[9];

                // The closing tag is read from index + 5 + nMessageLength, which is bytes 133 to
                // 141 in the example.
                System.Buffer.BlockCopy(m_btDatabuffer, index + 5 + nMessageLength, btTemp, 0, btTemp.Length);

                // A closing tag that does not match means the length field and the data disagree.
                // The whole buffer, including any frames after this one, is discarded and -1 is
                // returned.
                if (!"\r\n</DATA>".Equals(Utilities.GetString(btTemp)))
                {
                    m_btDatabuffer = null;
                    return -1;
                }

                // The payload lies between the length field and the closing tag, bytes 13 to 132
                // in the example, and is the compressed block passed to Decompress.
                byte[] btBuffer = new byte[nMessageLength];
                System.Buffer.BlockCopy(m_btDatabuffer, index + 5, btBuffer,
                    0, nMessageLength);

                byte[] btMessage = Decompress(btBuffer);
                // A decompressed block can hold several messages back to back. Each pass cuts one
                // message off the front by its declared length until nothing remains.
                while (btMessage != null && btMessage.Length > 0)
                {
                    byte[] btMessageByteArr = btMessage;
                    MemoryStream objMemoryStream = new MemoryStream(btMessageByteArr);

                    // The type byte is split with the same nibble rule as in
                    // timerInteractiveSocket_Tick, so both places agree on which messages take the
                    // type 7 path.
                    int tmpheader = btMessage[0];
                    int nTagInfoType = tmpheader >> 4;
                    int nTagBodyType = tmpheader - (nTagInfoType << 4);
                    ServerStructs.tagInfoFeedMsgHeader objTagInfoFeedMsgHeader = new
                        ServerStructs.tagInfoFeedMsgHeader();

                    if (nTagInfoType == 7)
                    {
                        BinaryReader objReader = new BinaryReader(objMemoryStream);
                        objReader.ReadByte();
                        // For type 7 the message length is the field right after the type byte,
                        // read with the body-type encoding.
                        objTagInfoFeedMsgHeader.m_nMsgLength = Utilities.processDataType(
                            objReader, nTagBodyType, 0);
                    }
                    else
                    {
                        // Other types need at least 34 bytes before ProcessMessageHeader fills the
                        // header from the stream.
                        if (btMessage.Length < 34)
                        {
                            ResetConnection();
                            return -1;
                        }

                        // A -1 from ProcessMessageHeader resets the connection, just like a
                        // message that is too short. Either case abandons the rest of this block
                        // and leaves the frame in m_btDatabuffer.
                        if (-1 == ProcessMessageHeader(objTagInfoFeedMsgHeader, objMemoryStream))
                        {
                            ResetConnection();
                            return -1;
                        }
                    }
                    // A zero or negative length could never advance the loop, so it is treated as
                    // a broken stream and the connection is reset.
                    if (objTagInfoFeedMsgHeader.m_nMsgLength <= 0)
                    {
                        ResetConnection();
                        return -1;
                    }
                    // A length above 65000 clears the whole buffer and returns 1. The rest of this
                    // block and any data after the frame are dropped, while messages already
                    // queued from this block stay queued.
                    if (objTagInfoFeedMsgHeader.m_nMsgLength > 65000)
                    {
                        m_btDatabuffer = null;
                        return 1;
                    }

                    // The message is copied out by its declared length. A length longer than the
                    // remaining bytes makes BlockCopy throw, and the catch turns that into a
                    // cleared buffer and -1.
                    byte[] btMessageArray = new byte[objTagInfoFeedMsgHeader.m_nMsgLength];
                    System.Buffer.BlockCopy(btMessage, 0, btMessageArray, 0,
                        objTagInfoFeedMsgHeader.m_nMsgLength);

                    m_objMsgBtArrayQueue.Enqueue(btMessageArray);
                    // The remainder becomes the next message. With 100 decompressed bytes and a
                    // first length of 40, 40 bytes are queued and the other 60 are examined next;
                    // a length equal to what remains ends the loop.
                    if (btMessageArray.Length != btMessage.Length)
                    {
                        btMessageArray = new byte[btMessage.Length
                            - objTagInfoFeedMsgHeader.m_nMsgLength];
                       
                        System.Buffer.BlockCopy(btMessage, objTagInfoFeedMsgHeader.m_nMsgLength,
                            btMessageArray, 0, btMessage.Length
                            - objTagInfoFeedMsgHeader.m_nMsgLength);

                        btMessage = btMessageArray;
                    }
                    else
                    {
                        btMessage = null;
                    }
                }
                // Only the first frame in the buffer is consumed per call. Everything after its
                // closing tag, possibly the start of the next frame, becomes the new
                // m_btDatabuffer; in the example a 150-byte buffer keeps its last 8 bytes.
                byte[] btDataBuffer = new byte[m_btDatabuffer.Length - (index + 5 + nMessageLength + 9)];
                System.Buffer.BlockCopy(m_btDatabuffer, index + 5 + nMessageLength + 9, btDataBuffer,
                    0, m_btDatabuffer.Length - (index + 5 + nMessageLength + 9));

                m_btDatabuffer = new byte[btDataBuffer.Length];
                System.Buffer.BlockCopy(btDataBuffer, 0, m_btDatabuffer, 0, btDataBuffer.Length);
                // 0 is returned whenever the queue holds anything, including messages left over
                // from earlier calls, not only those added now.
                if (m_objMsgBtArrayQueue == null || m_objMsgBtArrayQueue.Count == 0)
                    return 1;
                return 0;
            }
            catch (Exception )
            {
                // Any exception drops every buffered byte, so parsing starts over at the next
                // <DATA> marker that arrives.
                m_btDatabuffer = null;
                return -1;
            }
        }
        #endregion

        #region ProcessMessageDataLLF

        /// <summary>
        /// Decodes the descriptor list and five leading values of a type 7 message, then picks a
        /// feed structure by packet type, market segment and structure id. The chosen structure is
        /// given the reader positioned after those values. Combinations that are not listed fall
        /// through every switch without error, and the remaining bytes are left unread.
        /// </summary>
        private
            void ProcessMessageDataLLF(BinaryReader f_objReader)
        {
            // The reader must stand just past the length field, which is where
            // timerInteractiveSocket_Tick leaves it.
            int packetCount = (int)f_objReader.ReadByte();
            // ltp_len stores two entries per descriptor byte, the high nibble first and then the
            // low nibble, so descriptor k lands at indices 2k and 2k+1. A byte 0x23 (35) gives 2
            // and 3.
            int[] ltp_len = new int[packetCount * 2];
            for (int i = 0; i < packetCount * 2; i += 2)
            {
                int tagStructureType_length = (int)f_objReader.ReadByte();
                int tagStructureType = tagStructureType_length >> 4;
                int tagStructLength = tagStructureType_length - (tagStructureType << 4);
                ltp_len[i] = tagStructureType;
                ltp_len[i + 1] = tagStructLength;
            }

            //packet type
            int packetType = Utilities.processDataType(f_objReader, ltp_len[0], 0);
            //sub packet structure type
            int mktSegmentId = Utilities.processDataType(f_objReader, ltp_len[1], 0);
            //sub packet structure id
            int tagStructId = Utilities.processDataType(f_objReader, ltp_len[2], 0);
            //product id
            int primaryKey = Utilities.processDataType(f_objReader, ltp_len[3], 0);
            //seq number
            int seqNum = Utilities.processDataType(f_objReader, ltp_len[4], 0);

            // The five values above are read in sequence with ltp_len[0] to ltp_len[4] as the type
            // argument, so at least three descriptors are needed. Fewer throw
            // IndexOutOfRangeException, which the tick handler logs. Dispatch then goes three
            // levels deep: packetType, mktSegmentId, tagStructId.
            switch (packetType)
            {
                // Packet type 4: segment 1 accepts structures 102 and 104, segment 2 accepts 202
                // and 204, and segment 4 accepts 302.
                case 4:
                    {
                        switch (mktSegmentId)
                        {
                            case 1:
                                {
                                    switch (tagStructId)
                                    {
                                        case 102:
                                            {
                                                // A new structure is created for every message and
                                                // receives the packet type, segment, key, sequence
                                                // number, ltp_len and the reader.
                                                Constants.tagInfoFeedNSEEQTouchline objFeedNSEEQTouchline = new
                                                    Constants.tagInfoFeedNSEEQTouchline();

                                                objFeedNSEEQTouchline.UpdateLLF(packetType, mktSegmentId, primaryKey,
                                                    f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 104:
                                            {
                                                // The indices update takes only the key, reader,
                                                // sequence number and ltp_len; the packet type and
                                                // segment are not passed.
                                                Constants.tagInfoFeedNSEEQMultipleIndicesBcast objFeedNSEEQMulIndices = new
                                                    Constants.tagInfoFeedNSEEQMultipleIndicesBcast();
                                                objFeedNSEEQMulIndices.UpdateLLF(primaryKey, f_objReader, seqNum,
                                                    ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    switch (tagStructId)
                                    {
                                        case 202:
                                            {
                                                // Segment 2 mirrors segment 1: one touchline
                                                // structure and one open-interest structure, each
                                                // with its own id.
                                                Constants.tagInfoFeedNSEFAOTouchline objFeedFAOTouchline = new
                                                    Constants.tagInfoFeedNSEFAOTouchline();

                                                objFeedFAOTouchline.UpdateLLF(packetType, mktSegmentId, primaryKey,
                                                    f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 204:
                                            {
                                                Constants.tagInfoFeedNSEFAOOpenInterestInfo objFeedOI = new
                                                    Constants.tagInfoFeedNSEFAOOpenInterestInfo();

                                                objFeedOI.UpdateLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 4:
                                {
                                    switch (tagStructId)
                                    {
                                        case 302:
                                            {
                                                Constants.tagInfoFeedNSEWDMTouchline objFeedWDMTouchline = new
                                                    Constants.tagInfoFeedNSEWDMTouchline();

                                                objFeedWDMTouchline.UpdateLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // Packet type 3 handles only segment 1. Constructor argument 1 goes with the
                // touchline update and 5 with the best-five update on the same structure type.
                case 3:
                    {
                        switch (mktSegmentId)
                        {
                            case 1:
                                {
                                    switch (tagStructId)
                                    {
                                        case 1:
                                            {
                                                Constants.tagInfoFeedBSEEQMarketPictureDetail objFeedBSEEQTouchLine = new
                                                        Constants.tagInfoFeedBSEEQMarketPictureDetail(1);

                                                objFeedBSEEQTouchLine.UpdateTouchlineLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 5000:
                                            {
                                                Constants.tagInfoFeedBSEEQMarketPictureDetail objFeedBSEEQBestFive = new
                                                        Constants.tagInfoFeedBSEEQMarketPictureDetail(5);

                                                objFeedBSEEQBestFive.UpdateBestFiveLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 5002:
                                            {
                                                Constants.tagInfoFeedBSEEQIndicesInfoReply objFeedBSEEQIndices = new
                                                    Constants.tagInfoFeedBSEEQIndicesInfoReply();
                                                // Like structure 104 above, the indices reply update
                                                // gets no packet type or segment.
                                                objFeedBSEEQIndices.UpdateLLF(primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // Packet type 2 has identical branches for segments 1 and 2: structure 1 goes to
                // the touchline update and 209 to the best-five update, both on
                // tagInfoFeedMCXTouchline.
                case 2:
                    {
                        switch (mktSegmentId)
                        {
                            case 1:
                                {
                                    switch (tagStructId)
                                    {
                                        case 1:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXTouchline = new
                                                    Constants.tagInfoFeedMCXTouchline(1);

                                                objFeedMCXTouchline.UpdateTouchlineLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 209:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXBestFive = new
                                                    Constants.tagInfoFeedMCXTouchline(5);

                                                objFeedMCXBestFive.UpdateBestFiveLLF(packetType, mktSegmentId,
                                                   primaryKey, f_objReader, seqNum, ltp_len);

                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    switch (tagStructId)
                                    {
                                        case 1:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXTouchline = new
                                                    Constants.tagInfoFeedMCXTouchline(1);

                                                objFeedMCXTouchline.UpdateTouchlineLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 209:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXBestFive = new
                                                    Constants.tagInfoFeedMCXTouchline(5);

                                                objFeedMCXBestFive.UpdateBestFiveLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // Packet type 34 uses different ids per segment: 1 and 209 in segment 1, 3 and 2
                // in segment 2, 8, 7 and 16 in segment 3, and 13 and 12 in segment 4.
                case 34:
                    {
                        switch (mktSegmentId)
                        {
                            case 1:
                                {
                                    switch (tagStructId)
                                    {
                                        case 1:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXTouchline = new
                                                    Constants.tagInfoFeedMCXTouchline(1);

                                                objFeedMCXTouchline.UpdateTouchlineLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 209:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXBestFive = new
                                                    Constants.tagInfoFeedMCXTouchline(5);

                                                objFeedMCXBestFive.UpdateBestFiveLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    switch (tagStructId)
                                    {
                                        case 3:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXTouchline = new
                                                    Constants.tagInfoFeedMCXTouchline(1);

                                                objFeedMCXTouchline.UpdateTouchlineLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 2:
                                            {
                                                Constants.tagInfoFeedMCXTouchline objFeedMCXBestFive = new
                                                    Constants.tagInfoFeedMCXTouchline(5);

                                                objFeedMCXBestFive.UpdateBestFiveLLF(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 3:
                                {
                                    switch (tagStructId)
                                    {
                                        case 8:
                                            {
                                                // Segment 3 switches to
                                                // tagInfoFeedMCXSXEQTouchlineInfo, whose method
                                                // names put LLF first: UpdateLLFTouchline with 1 and
                                                // UpdateLLFBestFive with 5.
                                                Constants.tagInfoFeedMCXSXEQTouchlineInfo objFeedMCXSXEQTouchlineInfo
                                                    = new Constants.tagInfoFeedMCXSXEQTouchlineInfo(1);

                                                objFeedMCXSXEQTouchlineInfo.UpdateLLFTouchline(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 7:
                                            {
                                                Constants.tagInfoFeedMCXSXEQTouchlineInfo objFeedMCXSXEQTouchlineInfo
                                                    = new Constants.tagInfoFeedMCXSXEQTouchlineInfo(5);

                                                objFeedMCXSXEQTouchlineInfo.UpdateLLFBestFive(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 16:
                                            {
                                                // Structure 16 builds an indices object, and its
                                                // method is Update rather than an LLF-named variant.
                                                Constants.tagInfoFeedMCXSXEQIndices objIndices = new Constants.tagInfoFeedMCXSXEQIndices();
                                                objIndices.Update(packetType, mktSegmentId, primaryKey,
                                                    f_objReader, seqNum, ltp_len);
                                                break;

                                            }
                                    }
                                    break;
                                }
                            case 4:
                                {
                                    switch (tagStructId)
                                    {
                                        case 13:
                                            {
                                                // Segment 4 follows the segment 3 pattern on
                                                // tagInfofeedMCXSXDERTouchline: id 13 with 1 for the
                                                // touchline update, id 12 with 5 for the best-five
                                                // update.
                                                Constants.tagInfofeedMCXSXDERTouchline objFeedMCXSXDERTouchlineInfo
                                                    = new Constants.tagInfofeedMCXSXDERTouchline(1);

                                                objFeedMCXSXDERTouchlineInfo.UpdateLLFTouchline(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                        case 12:
                                            {
                                                Constants.tagInfofeedMCXSXDERTouchline objFeedMCXSXDERTouchlineInfo
                                                    = new Constants.tagInfofeedMCXSXDERTouchline(5);

                                                objFeedMCXSXDERTouchlineInfo.UpdateLLFBestFive(packetType, mktSegmentId,
                                                    primaryKey, f_objReader, seqNum, ltp_len);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // Packet type 35 treats segments 1 and 2 alike. Ids 13 and 18 share one branch, as
                // do 3 and 14, and 5 and 15.
                case 35:
                    switch (mktSegmentId)
                    {
                        case 1:
                        case 2:
                            switch (tagStructId)
                            {
                                case 13:
                                case 18:
                                    {
                                        Constants.tagInfofeedNCXFAOTouchline objFeedNCXFAOTouchlineInfo
                                            = new Constants.tagInfofeedNCXFAOTouchline(1);

                                        objFeedNCXFAOTouchlineInfo.UpdateLLFTouchline(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                                case 3:
                                case 14:
                                    {
                                        // Only the constructor argument differs from the branch
                                        // above; both branches call UpdateLLFTouchline.
                                        Constants.tagInfofeedNCXFAOTouchline objFeedNCXFAOTouchlineInfo
                                            = new Constants.tagInfofeedNCXFAOTouchline(5);

                                        objFeedNCXFAOTouchlineInfo.UpdateLLFTouchline(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                                case 5:
                                case 15:
                                    {
                                        // Ids 5 and 15 reuse tagInfoFeedNSEFAOOpenInterestInfo,
                                        // the same structure that packet type 4 uses for structure
                                        // 204.
                                        Constants.tagInfoFeedNSEFAOOpenInterestInfo objFeedFAOTouchline = new
                                                Constants.tagInfoFeedNSEFAOOpenInterestInfo();

                                        objFeedFAOTouchline.UpdateLLF(packetType, mktSegmentId, primaryKey,
                                            f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                            }
                            break;
                    }
                    break;
                // Packet types 12 and 13 share tagInfoFeedPreciousMetalTouchline. Each passes its
                // packet type again as a literal last argument, 12 or 13, matching the case.
                case 12:
                    switch (mktSegmentId)
                    {
                        case 2:
                            switch (tagStructId)
                            {
                                case 1001:
                                    {
                                        Constants.tagInfoFeedPreciousMetalTouchline objFeedNMCEPMDetails =
                                        new Constants.tagInfoFeedPreciousMetalTouchline();

                                        objFeedNMCEPMDetails.UpdateLLFTouchline(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len,
                                            12);
                                        break;
                                    }
                            }
                            break;
                    }
                    break;
                case 13:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 1:
                                    {
                                        Constants.tagInfoFeedPreciousMetalTouchline objFeedNMCEACDetails =
                                        new Constants.tagInfoFeedPreciousMetalTouchline();

                                        objFeedNMCEACDetails.UpdateLLFTouchline(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len,
                                            13);
                                        break;
                                    }
                            }
                            break;
                    }
                    break;
                // Packet types 10, 52, 55 and 56 share one branch. In segment 1, structure 2 uses
                // the touchline update with 1 and structure 1 uses the best-five update with 5.
                case 10:
                case 52:
                case 55:
                case 56:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 2:
                                    {
                                        Constants.tagInfoFeedDGCXTouchline objCUT = new
                                            Constants.tagInfoFeedDGCXTouchline(1);
                                        objCUT.UpdateLLFTouchline(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                                case 1:
                                    {
                                        Constants.tagInfoFeedDGCXTouchline objCBF = new
                                            Constants.tagInfoFeedDGCXTouchline(5);
                                        objCBF.UpdateLLFBestFive(packetType, mktSegmentId,
                                            primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                            }
                            break;
                    }
                    break;
                // Packet type 54 creates tagInfoFeedLIFFETouchline with 1 or 5 and calls UpdateLLF
                // in both cases, so only the constructor argument tells the two apart.
                case 54:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 4:
                                    {
                                        Constants.tagInfoFeedLIFFETouchline objTL = new Constants.tagInfoFeedLIFFETouchline(1);
                                        objTL.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                                case 1:
                                    {
                                        Constants.tagInfoFeedLIFFETouchline objBF = new Constants.tagInfoFeedLIFFETouchline(5);
                                        objBF.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                        break;
                                    }
                            }
                            break;
                    }
                    break;
                // Packet type 5 calls UpdateCOMEXLLF, while packet type 57 below calls UpdateLLF
                // on the same structure type. Both pass packetType twice.
                case 5:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 2000:
                                    Constants.tagInfoFeedCOMEXTouchline objComexTL = new Constants.tagInfoFeedCOMEXTouchline();
                                    objComexTL.UpdateCOMEXLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len,
                                        packetType);
                                    break;
                            }
                            break;
                    }
                    break;
                // Packet types 49, 50, 45, 46 and 48 all end at tagInfoFeedSGXTouchline with
                // structure 1. Type 49 accepts segments 1 and 2; the others accept segments 1 to
                // 4.
                case 49:
                    switch (mktSegmentId)
                    {
                        case 1:
                        case 2:
                            switch (tagStructId)
                            {
                                case 1:
                                    Constants.tagInfoFeedSGXTouchline objSGXtouchline = new
                                        Constants.tagInfoFeedSGXTouchline();

                                    objSGXtouchline.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum,
                                        ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
                case 50:
                    switch (mktSegmentId)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            switch (tagStructId)
                            {
                                case 1:
                                    Constants.tagInfoFeedSGXTouchline objSGXtouchline = new
                                        Constants.tagInfoFeedSGXTouchline();

                                    objSGXtouchline.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum,
                                        ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
                // Types 45, 46 and 48 share this branch, which is identical to the one for type
                // 50.
                case 45:
                case 46:
                case 48:
                    switch (mktSegmentId)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            switch (tagStructId)
                            {
                                case 1:
                                    Constants.tagInfoFeedSGXTouchline objSGXtouchline = new
                                        Constants.tagInfoFeedSGXTouchline();

                                    objSGXtouchline.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum,
                                        ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
                case 57:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 1:
                                    Constants.tagInfoFeedCOMEXTouchline objComexLTP = new Constants.tagInfoFeedCOMEXTouchline();
                                    objComexLTP.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len,
                                        packetType);
                                    break;
                            }
                            break;
                    }
                    break;
                // Packet type 8 has a single accepted combination: segment 1 with structure 801.
                case 8:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 801:
                                    Constants.tagInfoFeedNYMEXTouchline objData = new Constants.tagInfoFeedNYMEXTouchline();
                                    objData.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
                // Packet type 9 spans two segments: structures 303 and 305 in segment 1 and 306 in
                // segment 2, each with its own structure type.
                case 9:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 303:
                                    Constants.tagInfoFeedNCDEXFAOTouchline objFeed = new Constants.tagInfoFeedNCDEXFAOTouchline();
                                    objFeed.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                                case 305:
                                    Constants.tagInfoFeedNCDEXFAOOpenInterest objOI = new
                                        Constants.tagInfoFeedNCDEXFAOOpenInterest();
                                    objOI.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                            }
                            break;
                        case 2:
                            switch (tagStructId)
                            {
                                case 306:
                                    Constants.tagInfoFeedNCDEXSpotPrice objNCDEXSauc = new Constants.tagInfoFeedNCDEXSpotPrice();
                                    objNCDEXSauc.UpdateLLF(packetType, mktSegmentId, primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
                // Packet type 60, segment 1: structure 101 uses the touchline update with 1, and
                // structure 100 uses the best-five update with 5.
                case 60:
                    switch (mktSegmentId)
                    {
                        case 1:
                            switch (tagStructId)
                            {
                                case 101:
                                    Constants.tagInfoFeedACEFAOTouchline objCUF = new
                                         Constants.tagInfoFeedACEFAOTouchline(1);
                                    objCUF.UpdateTouchlineLLF(packetType, mktSegmentId,
                                        primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                                case 100:
                                    Constants.tagInfoFeedACEFAOTouchline objACF = new
                                         Constants.tagInfoFeedACEFAOTouchline(5);
                                    objACF.UpdateBestFiveLLF(packetType, mktSegmentId,
                                        primaryKey, f_objReader, seqNum, ltp_len);
                                    break;
                            }
                            break;
                    }
                    break;
            }

        }

        #endregion
    }
}
