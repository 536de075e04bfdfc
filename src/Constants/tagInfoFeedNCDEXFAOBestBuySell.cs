/*
 * Holds one best buy and best sell level and fills it from a feed reader in one of two formats.
 * Update reads four big-endian 4-byte integers, while UpdateLLF reads the same four fields through
 * Utilities.processDataType with a type code per field. Both return 0 on success and -1 on any
 * exception.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedNCDEXFAOBestBuySell
    {
        public int m_nBestBuyOrderPrice;
        public int m_nBestBuyOrderQty;
        public int m_nBestSellOrderPrice;
        public int m_nBestSellOrderQty;

        public tagInfoFeedNCDEXFAOBestBuySell()
        {
            m_nBestBuyOrderPrice = 0;
            m_nBestBuyOrderQty = 0;
            m_nBestSellOrderPrice = 0;
            m_nBestSellOrderQty = 0;
        }

        /// <summary>
        /// Reads 16 bytes in the order buy price, buy quantity, sell price, sell quantity, swapping
        /// each from network to host order. The caller's reader ends up positioned after them.
        /// </summary>
        public short Update(BinaryReader f_objBinaryReader)
        {
            try
            {
                m_nBestBuyOrderPrice = IPAddress.NetworkToHostOrder(f_objBinaryReader.ReadInt32());
                m_nBestBuyOrderQty = IPAddress.NetworkToHostOrder(f_objBinaryReader.ReadInt32());
                m_nBestSellOrderPrice = IPAddress.NetworkToHostOrder(f_objBinaryReader.ReadInt32());
                m_nBestSellOrderQty = IPAddress.NetworkToHostOrder(f_objBinaryReader.ReadInt32());
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Field order matches Update; each field has its own type code argument, and all four
        /// share f_nBaseValue.
        /// </summary>
        public short UpdateLLF(BinaryReader f_objBinaryReader, int f_nBuyPriceDataType, int f_nBuyQtyDataType, int f_nSellPriceDataType, int f_nSellQtyDataType, int f_nBaseValue)
        {
            try
            {
                m_nBestBuyOrderPrice = Utilities.processDataType(f_objBinaryReader, f_nBuyPriceDataType, f_nBaseValue);
                m_nBestBuyOrderQty = Utilities.processDataType(f_objBinaryReader, f_nBuyQtyDataType, f_nBaseValue);
                m_nBestSellOrderPrice = Utilities.processDataType(f_objBinaryReader, f_nSellPriceDataType, f_nBaseValue);
                m_nBestSellOrderQty = Utilities.processDataType(f_objBinaryReader, f_nSellQtyDataType, f_nBaseValue);
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
    }
}
