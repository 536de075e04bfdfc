/*
 * Handles the client side of the feed connection: it decodes server messages, runs the
 * asynchronous receive loop, sends framed requests and builds a few HTTP profile requests. Chunks
 * received on the interactive socket are copied into a queue shared through AppConstants under a
 * lock. Decoded message bodies are routed by segment id, instrument type and message code to
 * per-exchange parsing structures. Outgoing requests are built as binary or text, compressed,
 * wrapped by AppendHeaderTrailer and placed in AppConstants.m_btSendData before
 * SendDataInteractive sends them. A disconnected socket or an exception in SendKeepAliveRequest or
 * SendDataInteractive marks the login offline and calls Utilities.Logoff, and CloseSocket stops
 * the timers, clears the queue and closes both sockets.
 */
namespace SOLRILIN
{
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;

	/// <summary>
	/// Summary description for ProcessMessage.
	/// It works as proxy and provides methods to send data to server and
	/// to process data received from server.
	/// </summary>
	public partial class ProcessMessage
	{
		/// <summary>
		/// This routine when called would process the message body of a normal
		/// message. Please see Proceed Message description in order to understand
		/// the meaning of normal message here.
		/// </summary>
		/// <param name="f_btData">Message body</param>
		private void ProcessMessageDataNormal(byte[] f_btData)
		{
			/// Prepare a stream out of the received data.	
			MemoryStream objStream = new MemoryStream(f_btData);
			// Create message header instance and call its Update(..) method for
			// extracting the data, sent by the server.
			ServerStructs.tagInfoFeedMsgHeader objMessageHeader = new ServerStructs.tagInfoFeedMsgHeader();
			// The header is parsed from the same stream that the body parsers read later, so this
			// call must run first. Every branch below relies on the stream position it leaves
			// behind rather than on an offset into f_btData.
			objMessageHeader.Update(objStream);

			// These three header values are copied only after Update has filled the header. Most
			// body parsers receive them as arguments, while the index parsers further down are
			// passed only the timestamp.
			int  nTimestamp    = objMessageHeader.m_nMsgTimeStamp;
			int  nSegmentId    = objMessageHeader.m_nSegmentId;
			int  nInstrumentType = objMessageHeader.m_nInstrumentType;
			// The call for Update(..) would have inherently changed the position of
			// stream reading pointer. It is moved ahead to point onto the actual data
			// to be extracted from server. 

			// Use the segment id that was extracted from the header to identify 
			// which exchange has sent this message.
			switch (objMessageHeader.m_nSegmentId)
			{
				// Segment 1 is handled before any instrument or message-code check, so every
				// message with this segment id goes to ProcessSBSLogonResponse whatever its other
				// header fields hold.
				case 1: // SBS logon response
					ProcessSBSLogonResponse(objStream);
					break;

				case 4: // NSE
					// Dispatch is three levels deep: segment id, then instrument type, then
					// message code. No default branch acts, so a combination without a matching
					// case falls through every switch and the message is dropped without a log
					// entry.
					switch (objMessageHeader.m_nInstrumentType)
					{
						case 1: // Equity
							switch(objMessageHeader.m_nMsgCode)
							{
								case 102: 
								{
									// Touchline parsers are given the segment id, instrument type
									// and timestamp along with the stream. With header segment 4,
									// instrument 1 and code 102, the body is read by this
									// structure alone.
									Constants.tagInfoFeedNSEEQTouchline NseTouchline = new Constants.tagInfoFeedNSEEQTouchline();
									NseTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 104:
								{
									// The index broadcast parser takes only the timestamp and the
									// stream, so the segment and instrument type are not passed on
									// for this code.
									Constants.tagInfoFeedNSEEQMultipleIndicesBcast indices = new Constants.tagInfoFeedNSEEQMultipleIndicesBcast();
									indices.Update(objMessageHeader.m_nMsgTimeStamp, objStream);
								}
									break;
							}
							break;
						case 2: // Futures and options
							switch (objMessageHeader.m_nMsgCode)
							{
								case 202:
								{
									Constants.tagInfoFeedNSEFAOTouchline fnotouchline = new Constants.tagInfoFeedNSEFAOTouchline();
									fnotouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 204:
								{
									// Code 204 reads open interest data for the same segment and
									// instrument pair as the 202 touchline.
									Constants.tagInfoFeedNSEFAOOpenInterestInfo openInterest= new Constants.tagInfoFeedNSEFAOOpenInterestInfo();
									openInterest.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
							}
							break;
						case 4: // WDM
							switch (objMessageHeader.m_nMsgCode)
							{
								case 302:
								{
									// Instrument type 4 under this segment accepts only code 302,
									// and any other code is ignored.
									Constants.tagInfoFeedNSEWDMTouchline wdmTouchline = new Constants.tagInfoFeedNSEWDMTouchline();
									wdmTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
							}
							break;
					}
					break;

				case 3: // BSE
					switch (objMessageHeader.m_nInstrumentType)
					{
						case 1:
							switch (objMessageHeader.m_nMsgCode)
							{
								case 1:
								{
									// The same structure serves codes 1 and 5000. It is built with
									// 1 here and with 5 in the best-five branch, and each branch
									// pairs that argument with its own update method:
									// UpdateTouchline here and UpdateBestFive below.
									Constants.tagInfoFeedBSEEQMarketPictureDetail bseTouchline = new Constants.tagInfoFeedBSEEQMarketPictureDetail(1);
									bseTouchline.UpdateTouchline(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 5000:
								{
									Constants.tagInfoFeedBSEEQMarketPictureDetail bseBestFive = new Constants.tagInfoFeedBSEEQMarketPictureDetail(5);
									bseBestFive.UpdateBestFive(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 1907:
								{
									// Codes 1907 and 5002 both carry index data but use different
									// structures. Like the other index parsers, they receive only
									// the timestamp.
									Constants.tagInfoFeedBSEEQMultipleIndex bseMultipleIndex = new Constants.tagInfoFeedBSEEQMultipleIndex();
									bseMultipleIndex.Update(objMessageHeader.m_nMsgTimeStamp, objStream);
								}
									break;
								case 5002:
								{
									Constants.tagInfoFeedBSEEQIndicesInfoReply bseIndicesInfo = new Constants.tagInfoFeedBSEEQIndicesInfoReply();
									bseIndicesInfo.Update(objMessageHeader.m_nMsgTimeStamp, objStream);
								}
									break;
							}
							break;
					}
					break;

				case 2: // MCX
					switch (objMessageHeader.m_nInstrumentType)
					{
						// Instrument types 1 and 2 share one code table here, so code 209 from
						// either type is read as best five and code 210 as index data.
						case 1:
						case 2:
							switch (objMessageHeader.m_nMsgCode)
							{
								case 1:
								{
									Constants.tagInfoFeedMCXTouchline mcxTouchline = new Constants.tagInfoFeedMCXTouchline(1);
									mcxTouchline.UpdateTouchline(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 209:
								{
									Constants.tagInfoFeedMCXTouchline mcxBestFive = new Constants.tagInfoFeedMCXTouchline(5);
									mcxBestFive.UpdateBestFive(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 210:
								{
									Constants.tagInfoFeedMCXIndex mcxIndex = new Constants.tagInfoFeedMCXIndex();
									// This index parser gets the local nTimestamp, while the BSE
									// and NSE index parsers read the header field directly; both
									// hold the same value.
									mcxIndex.Update(nTimestamp, objStream);
								}
									break;
							}
							break;
					}
					break;

				case 9: // NCDEX
					switch (objMessageHeader.m_nInstrumentType)
					{
						case 1:
							switch (objMessageHeader.m_nMsgCode)
							{
								// Code 310 is accepted under both instrument type 1 and type 2,
								// and both branches parse it with the same index structure.
								case 303:
								{
									Constants.tagInfoFeedNCDEXFAOTouchline ncdexTouchline = new Constants.tagInfoFeedNCDEXFAOTouchline();
									ncdexTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 305:
								{
									Constants.tagInfoFeedNCDEXFAOOpenInterest ncdexOpenInterest = new Constants.tagInfoFeedNCDEXFAOOpenInterest();
									ncdexOpenInterest.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 310:
								{
									Constants.tagInfoFeedNCDEXIndex ncdexIndex = new Constants.tagInfoFeedNCDEXIndex();
									ncdexIndex.Update(objMessageHeader.m_nMsgTimeStamp, objStream);
								}
									break;
							}
							break;
						case 2:
							switch (objMessageHeader.m_nMsgCode)
							{
								case 306:
								{
									Constants.tagInfoFeedNCDEXSpotPrice ncdexSpotPrice = new Constants.tagInfoFeedNCDEXSpotPrice();
									ncdexSpotPrice.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
								}
									break;
								case 310:
								{
									Constants.tagInfoFeedNCDEXIndex ncdexIndex = new Constants.tagInfoFeedNCDEXIndex();
									ncdexIndex.Update(objMessageHeader.m_nMsgTimeStamp, objStream);
								}
									break;
							}
							break;
					}
					break;

				case 34: // MCX-SX
					switch (objMessageHeader.m_nInstrumentType)
					{
						// Both instrument types use the same touchline structure. The trailing
						// string argument, FUTCUR for type 1 and FUTIRD for type 2, is the only
						// argument that differs. The codes differ too: 1 and 209 for type 1, and 3
						// and 2 for type 2.
						case 1:
							switch (objMessageHeader.m_nMsgCode)
							{
								case 1:
								{
									Constants.tagInfoFeedMCXSXTouchline mcxsxTouchline = new Constants.tagInfoFeedMCXSXTouchline(1);
									mcxsxTouchline.UpdateTouchline(nSegmentId, nInstrumentType, nTimestamp, objStream, "FUTCUR");
								}
									break;
								case 209:
								{
									Constants.tagInfoFeedMCXSXTouchline mcxsxBestFive = new Constants.tagInfoFeedMCXSXTouchline(5);
									mcxsxBestFive.UpdateBestFive(nSegmentId, nInstrumentType, nTimestamp, objStream, "FUTCUR");
								}
									break;
							}
							break;
						case 2:
							switch (objMessageHeader.m_nMsgCode)
							{
								case 3:
								{
									Constants.tagInfoFeedMCXSXTouchline mcxsxTouchline = new Constants.tagInfoFeedMCXSXTouchline(1);
									mcxsxTouchline.UpdateTouchline(nSegmentId, nInstrumentType, nTimestamp, objStream, "FUTIRD");
								}
									break;
								case 2:
								{
									Constants.tagInfoFeedMCXSXTouchline mcxsxBestFive = new Constants.tagInfoFeedMCXSXTouchline(5);
									mcxsxBestFive.UpdateBestFive(nSegmentId, nInstrumentType, nTimestamp, objStream, "FUTIRD");
								}
									break;
							}
							break;
					}
					break;

                case 35: // NCX
                    // This switch reads the local copy nInstrumentType, which holds the same value
                    // as the header field that the other segments switch on.
                    switch (nInstrumentType)
                    {
                        case 1:
                        case 2:
                            {
                                switch (objMessageHeader.m_nMsgCode)
                                {
                                    // Each parser here answers to two message codes: 13 or 18 for
                                    // touchline, 3 or 14 for best five, and 5 or 15 for open
                                    // interest. The timestamp is read straight from the header,
                                    // which is the same value nTimestamp holds.
                                    case 13:
                                    case 18:
                                        {
                                            Constants.tagInfofeedNCXFAOTouchline objNCXTouchline = new Constants.tagInfofeedNCXFAOTouchline(1);
                                            objNCXTouchline.UpdateTouchline(nSegmentId, nInstrumentType, objMessageHeader.m_nMsgTimeStamp, objStream);
                                        }
                                        break;
                                    case 3:
                                    case 14:
                                        {
                                            Constants.tagInfofeedNCXFAOTouchline objMcxBestFive = new Constants.tagInfofeedNCXFAOTouchline(5);
                                            objMcxBestFive.UpdateBestFive(nSegmentId, nInstrumentType, objMessageHeader.m_nMsgTimeStamp, objStream);
                                        }
                                        break;
                                    case 5:
                                    case 15:
                                        {

                                            Constants.tagInfoFeedNCXFAOOpenInterestInfo NCXOpenInterest = new Constants.tagInfoFeedNCXFAOOpenInterestInfo();
                                            // This open interest parser is the only one in this
                                            // segment that is not given a timestamp.
                                            NCXOpenInterest.Update(nSegmentId, nInstrumentType, objStream);
                                        }
                                        break;
                                }
                                break;
                            }
                        default: break;
                    }
                    break;
                case 17: // Forex contributors
                    switch (nInstrumentType)
                    {
                        // Instrument types 1 and 3 both parse code 1 with the same touchline
                        // structure. Any other pair, such as type 2 with code 1, is not matched
                        // and is dropped.
                        case 1:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedTPContributorsFOREXTouchline contribforexSpot = new Constants.tagInfoFeedTPContributorsFOREXTouchline();
                                    contribforexSpot.Update(nSegmentId, nInstrumentType, objMessageHeader.m_nMsgTimeStamp, objStream);
                                    break;
                            }
                            break;
                        case 3:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedTPContributorsFOREXTouchline contribforexDerivativesFutures = new Constants.tagInfoFeedTPContributorsFOREXTouchline();
                                    contribforexDerivativesFutures.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;
                    } break;
                case 5: // COMEX
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        case 1:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                // Segment 5 expects code 2000, while segment 57 below expects code
                                // 1 for the same structure. Both pass the segment id a second time
                                // as the last argument.
                                case 2000:
                                    Constants.tagInfoFeedCOMEXTouchline comexTouchline = new Constants.tagInfoFeedCOMEXTouchline();
                                    comexTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream, objMessageHeader.m_nSegmentId);
                                    break;
                            }
                            break;
                    }
                  break;
                case 57: // COMEX
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        case 1:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedCOMEXTouchline comexTouchline = new Constants.tagInfoFeedCOMEXTouchline();
                                    comexTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream, objMessageHeader.m_nSegmentId);
                                    break;
                            }
                            break;
                    }
                    break;
                case 12: // International forex
                   switch (objMessageHeader.m_nInstrumentType)
                   {
                        case 2:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1001:
                                    Constants.tagInfoFeedINTLFOREXTouchline intlTouchline = new Constants.tagInfoFeedINTLFOREXTouchline();
                                    intlTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;
                   }
                   break;
                case 49: // SGX
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        // Segment 49 accepts instrument types 1 and 2 only. The group of segments
                        // 45, 46, 48 and 50 below reuses the same SGX touchline parser for types 1
                        // through 4.
                        case 1:
                        case 2:
                            switch(objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedSGXTouchline SGXTouchline = new Constants.tagInfoFeedSGXTouchline();
                                    SGXTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break; 
                            }
                            break;
                    }
                     break;
                // Four segment ids share one branch and one parser, so a code 1 message from any
                // of them with instrument type 1 to 4 is read the same way. The segment id passed
                // in is the only input that differs between them.
                case 45:
                case 46:
                case 48:
                case 50:
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedSGXTouchline SGXTouchline = new Constants.tagInfoFeedSGXTouchline();
                                    SGXTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;
                    }
                    break;
                case 8: // NYMEX
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        case 1:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 801:
                                    Constants.tagInfoFeedNYMEXTouchline NYMEXTouchline = new Constants.tagInfoFeedNYMEXTouchline();
                                    NYMEXTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;
                    }
                    break;
                   case 13: // Precious metal contributors
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        case 1:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 1:
                                    Constants.tagInfoFeedPreciousMetalTouchline PreciousMetal_Contributors_SpotTouchline = new Constants.tagInfoFeedPreciousMetalTouchline();
                                    PreciousMetal_Contributors_SpotTouchline.Update(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;                       
                    }
                    break;
                    case 7: // LME
                    switch (objMessageHeader.m_nInstrumentType)
                    {
                        // Instrument types 1 to 3 share this table. Code 4 selects the touchline
                        // structure built with 1, and code 1 selects the best-five structure built
                        // with 5.
                        case 1:
                        case 2:
                        case 3:
                            switch (objMessageHeader.m_nMsgCode)
                            {
                                case 4:
                                    Constants.tagInfoFeedLMETouchline objLMETouchline = new Constants.tagInfoFeedLMETouchline(1);
                                    objLMETouchline.UpdateTouchline(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                                case 1:
                                    Constants.tagInfoFeedLMETouchline objLMEBestFive = new Constants.tagInfoFeedLMETouchline(5);
                                    objLMEBestFive.UpdateBestFive(nSegmentId, nInstrumentType, nTimestamp, objStream);
                                    break;
                            }
                            break;
                    }
                      break;
            }
		}

		/// <summary>
		/// Returns 0 when the header Update succeeds and -1 when Update returns -1 or throws, so
		/// callers get one status for both cases. Any other value returned by Update counts as
		/// success.
		/// </summary>
		private short ProcessMessageHeader(ServerStructs.tagInfoFeedMsgHeader f_objMessageHeader, Stream f_objStream)
		{
			try
			{
				if (-1 == f_objMessageHeader.Update(f_objStream))
				{
					return -1;
				}
				return 0;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Logs the user off and swallows any exception from Logoff, so callers cannot tell whether
		/// it succeeded.
		/// </summary>
		public void ResetConnection()
		{
			try
			{
				Utilities.Logoff();
			}
			catch (Exception)
			{
			}
		}

		// the call back function called when the Interactive Socket received the data 
		// copies the data and queues it.
		public void InteractiveReceiveCallback(IAsyncResult iAr) {
            // Runs each time a receive started by InteractiveSocketReceiveMessage, or by this
            // method itself, completes. It starts the next receive at its end, so the loop
            // continues only while each completion reaches that point.
            Socket sockInteractive = null;
			try {
                sockInteractive = (Socket)iAr.AsyncState;
                int byteRead = 0;
                if (null != sockInteractive) {
                    // EndReceive returns how many bytes were written into the shared temp buffer.
                    // A count of 0 means the peer closed the connection.
                    byteRead = sockInteractive.EndReceive(iAr);
                }
                // Returning here without calling BeginReceive ends the receive loop, and nothing
                // restarts it until InteractiveSocketReceiveMessage is called again.
                if (0 == byteRead || !sockInteractive.Connected)
                    return;

                AppConstants.m_btInteractiveProcessData = null;
                //copy the data to the data queue
                AppConstants.m_btInteractiveProcessData = new byte[byteRead];
                Buffer.BlockCopy( AppConstants.m_btTempInteractiveProcessData, 
                                  0, 
                                  AppConstants.m_btInteractiveProcessData,
                                  0,
                                  byteRead);
                // The queue is shared between threads, so enqueueing takes the same lock object
                // that CloseSocket uses when it clears the queue.
                lock (AppConstants.m_objForDataQLock)
                {
                    AppConstants.m_qInteractiveSocketData.Enqueue(AppConstants.m_btInteractiveProcessData);
                }
                AppConstants.m_btTempInteractiveProcessData = null;
                // A new buffer of m_nReceiveBufferLength bytes is allocated for each receive
                // instead of reusing the old one.
                AppConstants.m_btTempInteractiveProcessData = new byte[ AppConstants.m_nReceiveBufferLength ];

                //this will recall the BeginReceive
                sockInteractive.BeginReceive(AppConstants.m_btTempInteractiveProcessData, 
                                             0,
                                             AppConstants.m_btTempInteractiveProcessData.Length,
                                             SocketFlags.None, 
                                             new AsyncCallback(InteractiveReceiveCallback), 
                                             sockInteractive);

            }
			catch(Exception exp){
                // Any failure, including EndReceive on a closed socket, is only logged. The loop
                // is not started again, so receiving stops after the first exception.
                AppConstants.PrintLog("InteractiveReceiveCallback " + exp.ToString());
            }
		}
        
		/// <summary>
		/// Starts the asynchronous receive loop on InteractiveSocket and turns on the two timers.
		/// The timers are enabled even when InteractiveSocket is null; in that case no receive is
		/// started, but true is still returned.
		/// </summary>
		public bool InteractiveSocketReceiveMessage ()
		{
			try
			{   
                AppConstants.m_btTempInteractiveProcessData = null;
                // The temp buffer must exist before BeginReceive, because
                // InteractiveReceiveCallback copies from this same static field once data arrives.
                AppConstants.m_btTempInteractiveProcessData = new byte[ AppConstants.m_nReceiveBufferLength ];
                if (null != InteractiveSocket)
                {
                    //make the BeginReceive
                    InteractiveSocket.BeginReceive(AppConstants.m_btTempInteractiveProcessData, 0, 
                                                    AppConstants.m_btTempInteractiveProcessData.Length, 
                                                    SocketFlags.None, 
                                                    new AsyncCallback(InteractiveReceiveCallback), 
                                                    InteractiveSocket);
                }
                // Checking Enabled first leaves timers that are already running untouched.
                if (!timerInteractiveSocket.Enabled)
                    timerInteractiveSocket.Enabled = true;
                if (!timerKeepAlive.Enabled)
                    timerKeepAlive.Enabled = true;                
				return true;
			}
			catch ( Exception exp )
			{
                AppConstants.WriteLog("ProcessMessage InteractiveSocketReceiveMessage " + exp.ToString());
				// false is returned only when something in the try block throws, such as
				// BeginReceive on a socket that is not connected.
				return false;
			}
		}

		/// <summary>
		/// Close Interactive Socket
		/// </summary>
		public void CloseSocket()
		{
			try
			{
                // The timers are disabled first, and the queued receive chunks are cleared under
                // the shared lock, so data received before the close is discarded rather than
                // processed later.
                timerInteractiveSocket.Enabled = false;
                timerKeepAlive.Enabled = false;
                m_btDatabuffer = null;
                lock (AppConstants.m_objForDataQLock)
                    AppConstants.m_qInteractiveSocketData.Clear();
                if (null != LBSSocket)
                {
                    // Shutdown throws on a socket that is not connected, which sends control to
                    // the catch block. That block repeats the cleanup and ends with both socket
                    // fields set to null.
                    LBSSocket.Shutdown(SocketShutdown.Both);
                    LBSSocket.Close();
                    LBSSocket = null;
                }

                if (null != InteractiveSocket)
                {
                    InteractiveSocket.Shutdown(SocketShutdown.Both);
                    InteractiveSocket.Close();
                    InteractiveSocket = null;
                }
			}
			catch(Exception exp)
			{
                if (null != LBSSocket)
                {
                    // Here Shutdown is wrapped on its own so that a second failure cannot stop
                    // Close from running. The interactive socket is closed without a Shutdown
                    // call.
                    try { LBSSocket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                    LBSSocket.Close();
                    LBSSocket = null;
                }
                if (null != InteractiveSocket)
                {
                    InteractiveSocket.Close();
                }
                InteractiveSocket = null;
                AppConstants.PrintLog("CloseSocket " + exp.ToString());
			}
		}

		/// <summary>
		/// to send keep alive to server.
		/// </summary>
		public bool SendKeepAliveRequest()
		{
			try
			{
                // A disconnected socket, or a null one through the catch block, leads to the same
                // logoff path. Online login is cleared, the shutdown is flagged as abnormal unless
                // a logoff was already requested, and false is returned.
                if (!InteractiveSocket.Connected)
                {
                    AppConstants.m_bOnlineLogin = false;
                    if (!AppConstants.m_bLogOff)
                        AppConstants.m_bAbnormalShutdown = true;
                    Utilities.Logoff();
                    return false;
                }
                if (null != AppConstants.m_btKeepAliveData)
                    InteractiveSocket.Send(AppConstants.m_btKeepAliveData);               
                return true;
			} // Try block ends
			catch (Exception exp)
			{
                AppConstants.m_bOnlineLogin = false;
                if(!AppConstants.m_bLogOff)
                    AppConstants.m_bAbnormalShutdown = true;
                Utilities.Logoff();
				AppConstants.PrintLog("CloseSocket " + exp.ToString());
				return false;
			} // Catch ends.
		} // Routine ends.

		/// <summary>
		/// Sends whatever AppConstants.m_btSendData holds, so every caller must assign that field
		/// just before calling.
		/// </summary>
		public bool SendDataInteractive ()
		{
			try
			{
                if (!InteractiveSocket.Connected)
                {
                    AppConstants.m_bOnlineLogin = false;
                    if (!AppConstants.m_bLogOff)
                        AppConstants.m_bAbnormalShutdown = true;
                    Utilities.Logoff();
                    return false;
                }
                
                // Taking the array into a local before BeginSend fixes which buffer this send
                // uses. A caller that assigns m_btSendData again right afterwards, as
                // SendStartOrStopIndexRequest does for each index, does not change this send.
                byte[] btSendData = AppConstants.m_btSendData;
                InteractiveSocket.BeginSend(btSendData, 0, btSendData.Length, SocketFlags.None,
                    new AsyncCallback(SendCallback), InteractiveSocket);  
				// true means only that the send was started. Its completion and any error are
				// handled in SendCallback, which logs a failure without logging off.
				return true;
			} // Try block ends
			catch (Exception exp)
			{
                AppConstants.m_bOnlineLogin = false;
                if(!AppConstants.m_bLogOff)
                    AppConstants.m_bAbnormalShutdown = true;
                Utilities.Logoff();
                AppConstants.PrintLog("CloseSocket " + exp.ToString());
				return false;
			} // Catch ends.
		} // Routine ends.

        /// <summary>
        /// Completes an asynchronous send. It can be static because it uses only the socket passed
        /// through AsyncState.
        /// </summary>
        private static void SendCallback(IAsyncResult ar) {
            try {
                Socket sockInteractive = (Socket)ar.AsyncState;
                sockInteractive.EndSend(ar);
            } // Try block ends
            catch (Exception exp) {
                AppConstants.PrintLog("CloseSocket " + exp.ToString());
            } // Catch ends.
        }
        
		/// <summary>
		/// ASCII encoding turns any character outside 0 to 127 into a question mark, so non-ASCII
		/// text is not sent as it is.
		/// </summary>
		public static byte[] GetBytes(string f_strData)
		{
			return System.Text.Encoding.ASCII.GetBytes(f_strData);
		}
			
		public static string GetString(byte[] f_btData)
		{
			// Decodes the whole array as ASCII. Bytes above 127 come back as question marks, and
			// zero bytes are kept rather than ending the string.
			return System.Text.Encoding.ASCII.GetString(f_btData, 0, f_btData.Length);
		}

		public static string GetString(byte[] f_btData, int f_nOffset)
		{
			string strRetVal = string.Empty;
			// Reads from the offset up to the first zero byte or the end of the array, casting
			// each byte straight to a char, so bytes above 127 keep their code value. For example,
			// bytes 65, 66, 0, 67 with offset 0 give AB; an offset at or past the end gives an
			// empty string.
			for (int nCount = f_nOffset; nCount < f_btData.Length; nCount++)
			{
				if ( f_btData[nCount] == 0 )
				{
					break;
				}
				strRetVal = strRetVal + (char)(f_btData[nCount]);

			}
			return strRetVal;
		}

		public static string GetString(byte[] f_btData, int f_nOffset, int f_nLen)
		{
			string strRetVal = string.Empty;
			int nCount1 = f_nOffset;
			int nCount2 = 1;
			// Stops at a zero byte, at the end of the array, or after f_nLen characters, because
			// nCount2 starts at 1 and the check ends the loop once it exceeds f_nLen. With the
			// bytes of ABCD, offset 1 and length 2, the loop copies B and C and returns BC; a
			// length of 0 returns an empty string.
			while (nCount1 < f_btData.Length)
			{
				if ( f_btData[nCount1] == 0 || nCount2 > f_nLen)
				{
					break;
				}
				strRetVal = strRetVal + (char)(f_btData[nCount1]);
				nCount1 = nCount1 + 1;
				nCount2 = nCount2 + 1;
			}
			return strRetVal;

		}

		public byte[] AppendHeaderTrailer(byte[] f_btData)
		{
			// Frames a payload as the opening tag, a decimal length, the payload and the closing
			// tag. The format #00000 pads the length to at least five digits, so 300 becomes
			// 00300, while 123456 keeps all six digits and widens the frame.
			int nLength = f_btData.Length;

			// Get byte []s of Headder and Trailer.
			byte[] btHeaderComp = 
				GetBytes( nLength.ToString("#00000"));

			byte[] btDataStart = GetBytes("<DATA>\r\n");
			byte[] btDataEnd    = GetBytes("\r\n</DATA>");

			System.IO.MemoryStream objMemoryStream =
				new System.IO.MemoryStream();

			System.IO.BinaryWriter objBinaryWriter =
				new System.IO.BinaryWriter(objMemoryStream);

			objBinaryWriter.Write(btDataStart);
			objBinaryWriter.Write(btHeaderComp);
			objBinaryWriter.Write(f_btData);
			// For example, a 3-byte payload gives 8 bytes of opening tag, 5 length digits, the 3
			// payload bytes and 9 bytes of closing tag, 25 bytes in total. BinaryWriter writes
			// byte arrays raw, without a length prefix.
			objBinaryWriter.Write(btDataEnd);

			return objMemoryStream.ToArray();
		}

		/// <summary>
		/// Builds the logon request body field by field, compresses it, frames it with
		/// AppendHeaderTrailer and sends it through SendDataInteractive, returning that method's
		/// result.
		/// </summary>
		public bool SendSBSLoginRequest()
		{
			int unIntrest = 0 ;
			byte[] unChange = new byte[12];
			byte[] btTempArray = new byte[16];

			System.IO.MemoryStream objMemoryStream = new System.IO.MemoryStream();
			System.IO.BinaryWriter objBinaryWriter = new System.IO.BinaryWriter(objMemoryStream);

			// Integer fields are converted with HostToNetworkOrder, so they go out big-endian; the
			// int values take 4 bytes each and the short takes 2.
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(1));
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder((short)1));
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(1));
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(Constants.CInfoFeedConstants.USER_LOGON_REQUEST));
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(unIntrest));
			// The 12-byte array is written as it was created, all zero bytes.
			objBinaryWriter.Write(unChange);
			objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(209));
				
			byte[] btUserid = GetBytes(AppConstants.m_strUserId);
			byte[] btPwd = GetBytes(AppConstants.m_strPassword);
			byte[] btNewPwd = new byte[16];
			byte[] btVersionNumber = GetBytes("3.5");

			// A blank or whitespace-only new password leaves the 16-byte new-password field as all
			// zero bytes. A null m_strNewPassword would throw here, and since there is no try
			// block, the exception reaches the caller.
			if (!AppConstants.m_strNewPassword.Trim().Equals(string.Empty))
			{
				btNewPwd = GetBytes(AppConstants.m_strNewPassword);
			}

			btTempArray = new byte[16];
			// Text fields are fixed width and zero padded: user id, password and new password take
			// 16 bytes each, and the DNS address takes 51. A value longer than its field makes
			// BlockCopy throw an ArgumentException, which this method does not catch.
			Buffer.BlockCopy(btUserid, 0 , btTempArray, 0, btUserid.Length);
			objBinaryWriter.Write(btTempArray);
			btTempArray = new byte[16];
			Buffer.BlockCopy(btPwd, 0, btTempArray, 0, btPwd.Length);
			objBinaryWriter.Write(btTempArray);
			btTempArray = new byte[16];
			Buffer.BlockCopy(btNewPwd, 0, btTempArray , 0, btNewPwd.Length);
			objBinaryWriter.Write(btTempArray);

			byte[] btDnsAddress = GetBytes(AppConstants.m_strSBSDNSAddress);
			btTempArray = new byte[51];
			Buffer.BlockCopy(btDnsAddress, 0, btTempArray, 0, btDnsAddress.Length); 
			objBinaryWriter.Write(btTempArray);
			// A second 51-byte field follows and is always written as zero bytes.
			byte[] btSBSDNSAddress = new byte[51];
			objBinaryWriter.Write(btSBSDNSAddress);

            objBinaryWriter.Write(System.Net.IPAddress.HostToNetworkOrder(4));	
			// The version text 3.5 fills the first 3 bytes of a 21-byte field, and the rest stays
			// zero.
			btTempArray = new byte[21];
			Buffer.BlockCopy(btVersionNumber, 0, btTempArray, 0, btVersionNumber.Length);
			objBinaryWriter.Write(btTempArray);
			byte[] btSendData = objMemoryStream.ToArray();
			// Compression comes before framing, so the length digits in the frame count the
			// compressed bytes, not the raw body.
			btSendData = Compress(btSendData);
                        AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);

			if(!SendDataInteractive())
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// A value of 0 sends a start request for every item in the alerts profile, and any other
		/// value sends a stop request for each. An empty profile sends nothing.
		/// </summary>
		public void StartStopAlertRequest(int iStartOrStop)
		{
			TagData[] objTagData = m_profilelist.getAlertsProfile();
			//this will return the alert profile TagData array.
			for (int index = 0; index < objTagData.Length; index++)
			{
				if (iStartOrStop == 0)
					SendStartRealTimeRequest(objTagData[index], 0);
				else
					SendStopRealTimeRequest(objTagData[index], 0);
			}
		}

		public void SendStartOrStopIndexRequest(int f_nStartOrStop)
		{
			try
			{
				int nDefaultSegmentId = 0;
				TagData objTagData = new TagData();
				// Each configured index string produces one request: header and tailer are joined,
				// compressed, framed and sent. The segment ids passed to ExtractData here and
				// below, 3, 4, 2, 34 and 17, are the same numbers the receive dispatch switches
				// on.
				if(!AppConstants.m_strBSEINDEX.Equals(string.Empty))	
				{
					objTagData.ExtractData("3", "-1", AppConstants.m_strBSEINDEX);
					byte[] btData = FormatHeader(objTagData, f_nStartOrStop, 0);
					byte[] btTailer = FormatTailer(objTagData);
					// The header bytes come first and the tailer bytes are copied right after
					// them, so btSendData is exactly their combined length.
					byte[] btSendData = new byte[btData.Length + btTailer.Length];
					Buffer.BlockCopy(btData, 0, btSendData, 0, btData.Length);
					Buffer.BlockCopy(btTailer, 0, btSendData, btData.Length, btTailer.Length);
					btSendData = Compress(btSendData);
					AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);
					// The return value of SendDataInteractive is ignored, so if one send fails and
					// logs off, the following indexes are still attempted.
					SendDataInteractive();
					// A fresh TagData is used for the next index, so nothing extracted for this
					// one carries over.
					objTagData = new TagData();
					nDefaultSegmentId++;
				}
				if(!AppConstants.m_strNSEINDEX.Equals(string.Empty))
				{
					objTagData.ExtractData("4", "-1", AppConstants.m_strNSEINDEX);
					byte[] btData = FormatHeader(objTagData, f_nStartOrStop, 0);
					byte[] btTailer = FormatTailer(objTagData);
					byte[] btSendData = new byte[btData.Length + btTailer.Length];
					Buffer.BlockCopy(btData, 0, btSendData, 0, btData.Length);
					Buffer.BlockCopy(btTailer, 0, btSendData, btData.Length, btTailer.Length);
					btSendData = Compress(btSendData);
					AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);
					SendDataInteractive();
					objTagData = new TagData();
					nDefaultSegmentId++;
				}

				if(!AppConstants.m_strMCXINDEX.Equals(string.Empty))
				{
					objTagData.ExtractData("2", "-1", AppConstants.m_strMCXINDEX);
					byte[] btData = FormatHeader(objTagData, f_nStartOrStop, 0);
					byte[] btTailer = FormatTailer(objTagData);
					byte[] btSendData = new byte[btData.Length + btTailer.Length];
					Buffer.BlockCopy(btData, 0, btSendData, 0, btData.Length);
					Buffer.BlockCopy(btTailer, 0, btSendData, btData.Length, btTailer.Length);
					btSendData = Compress(btSendData);
					AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);
					SendDataInteractive();
					objTagData = new TagData();
					nDefaultSegmentId++;
				}
                if (!AppConstants.m_strMCXSXEQINDEX.Equals(string.Empty))
                {
                    objTagData.ExtractData("34", "-3", AppConstants.m_strMCXSXEQINDEX);
                    byte[] btData = FormatHeader(objTagData, f_nStartOrStop, 0);
                    byte[] btTailer = FormatTailer(objTagData);
                    byte[] btSendData = new byte[btData.Length + btTailer.Length];
                    Buffer.BlockCopy(btData, 0, btSendData, 0, btData.Length);
                    Buffer.BlockCopy(btTailer, 0, btSendData, btData.Length, btTailer.Length);
                    btSendData = Compress(btSendData);
                    AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);
                    SendDataInteractive();
                    objTagData = new TagData();
                    nDefaultSegmentId++;
                }
				if(!AppConstants.m_strUSDINRCOMP.Equals(string.Empty))
				{
					objTagData.ExtractData("17", "1", AppConstants.m_strUSDINRCOMP);
					byte[] btData = FormatHeader(objTagData, f_nStartOrStop, 0);
					byte[] btTailer = FormatTailer(objTagData);
					byte[] btSendData = new byte[btData.Length + btTailer.Length];
					Buffer.BlockCopy(btData, 0, btSendData, 0, btData.Length);
					Buffer.BlockCopy(btTailer, 0, btSendData, btData.Length, btTailer.Length);
					btSendData = Compress(btSendData);
					AppConstants.m_btSendData = AppendHeaderTrailer(btSendData);
					SendDataInteractive();
					nDefaultSegmentId++;
				}
			}
			catch(Exception exp)
			{
				// One try block covers all indexes, so an exception while building one request
				// skips every index after it.
				AppConstants.WriteLog("AddIndexRequest " + exp.ToString());
			}
		}

        /// <summary>
        /// Builds a pipe-separated key=value body after the user and session fields added by
        /// AppendUserIdSessionId; for a profile id of space 7 space, the added part is
        /// 1=7|83=MARKETWATCH|5=1. The body and path go to a new DownloadHTTP stored in
        /// AppConstants.m_objDownloadHTTP, replacing any previous one.
        /// </summary>
        public bool SendDeleteProfileRequest(string f_strProfileID)
        {
            try
            {
                string strContent = string.Empty;

                strContent = AppendUserIdSessionId(strContent);
                StringBuilder sb = new StringBuilder(strContent);
                sb.Append("1").Append('=').Append(f_strProfileID.Trim()).Append('|');
                sb.Append("83").Append('=').Append("MARKETWATCH").Append('|');
                sb.Append("5").Append('=').Append("1");
                strContent = sb.ToString();

                string strPath = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_DeleteProfile;
                AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strPath, strContent);
                // true is returned as soon as the DownloadHTTP object is constructed without
                // throwing. A null profile id throws at Trim and gives false.
                return true;
            }
            catch (Exception exp)
            {
                AppConstants.WriteLog("ProcessMessage SendDeleteprofileRequest " + exp.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the same body as SendDeleteProfileRequest; only the URL constant appended to the
        /// virtual directory differs.
        /// </summary>
        public bool SendDefaultProfileRequest(string f_strProfileID)
        {
            try
            {
                string strContent = string.Empty;

                strContent = AppendUserIdSessionId(strContent);
                StringBuilder sb = new StringBuilder(strContent);
                sb.Append("1").Append('=').Append(f_strProfileID.Trim()).Append('|');
                sb.Append("83").Append('=').Append("MARKETWATCH").Append('|');
                sb.Append("5").Append('=').Append("1");
                strContent = sb.ToString();

                string strPath = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_DefaultProfile;
                AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strPath, strContent);
                return true;
            }
            catch (Exception exp)
            {
                AppConstants.WriteLog("ProcessMessage SendDeleteprofileRequest " + exp.ToString());
                return false;
            }
        }
	} // Class ends
}
