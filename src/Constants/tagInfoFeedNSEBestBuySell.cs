using System;
using System.Net;
using System.IO;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedNSEBestBuySell
    {
        //contents of feed message structure
        public int m_nBestBuyOrderPrice;
        public int m_nBestBuyOrderQty;
        public int m_nBestSellOrderPrice;
        public int m_nBestSellOrderQty;

        public tagInfoFeedNSEBestBuySell()
        {
            m_nBestBuyOrderPrice = 0;
            m_nBestBuyOrderQty = 0;
            m_nBestSellOrderPrice = 0;
            m_nBestSellOrderQty = 0;
        }

        /// <summary>copies the data received from the exchange for this structure. Since this 
        /// structure is not updated in any view, this is the only function that is being called 
        /// </summary>
        /// <param name="f_objStream">message data received from the exchange for this structure</param>
        /// <returns>0 on success, -1 on issue</returns>
        public short Update(Stream f_objStream)
        {
            try
            {
                // The reader is left undisposed because disposing a BinaryReader also closes
                // f_objStream.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                // The exchange sends each field as a big-endian 32-bit int, and NetworkToHostOrder
                // swaps it to host order. The four reads must stay in wire order: buy price, buy
                // qty, sell price, sell qty.
                m_nBestBuyOrderPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nBestBuyOrderQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nBestSellOrderPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nBestSellOrderQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                return 0;
            }
            catch (System.Exception)
            {
                // Fields read before the failure keep their new values. For example, if the stream
                // ends after eight bytes, both buy fields are updated.
                return -1;
            }
        }

        /// <summary>copies the data received from the exchange for this structure. Since this 
        /// structure is not updated in any view, this is the only function that is being called 
        /// using low latency framework
        /// </summary>
        /// <param name="f_objBinaryReader">message data received from the exchange for this structure</param>
        /// <returns>0 on success, -1 on issue</returns>
        public short UpdateLLF(BinaryReader f_objBinaryReader, int f_nBuyPriceDataType, int f_nBuyQtyDataType, int f_nSellPriceDataType, int f_nSellQtyDataType, int f_nBaseValue)
        {
            try
            {
                // All four calls advance the same reader, so their order decides which wire field
                // lands in which member.
                m_nBestBuyOrderPrice = Utilities.processDataType(f_objBinaryReader, f_nBuyPriceDataType, f_nBaseValue);
                m_nBestBuyOrderQty = Utilities.processDataType(f_objBinaryReader, f_nBuyQtyDataType, f_nBaseValue);
                m_nBestSellOrderPrice = Utilities.processDataType(f_objBinaryReader, f_nSellPriceDataType, f_nBaseValue);
                m_nBestSellOrderQty = Utilities.processDataType(f_objBinaryReader, f_nSellQtyDataType, f_nBaseValue);

                return 0;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }
    }
}
