/*
 * Keeps Parity entries in an ArrayList in insertion order and finds them by symbol with a linear
 * scan using string.CompareTo, which compares using the current culture. addParity skips any entry
 * whose symbol already matches, so each symbol appears at most once and every lookup finds zero or
 * one entry. The lookups catch exceptions, log them through AppConstants.WriteLog and return false
 * or null.
 */
using System;
using System.Collections;

namespace SOLRILIN
{
    public class ParityList
    {
        /// <summary>
        /// Holds only Parity objects; each lookup casts items back to Parity.
        /// </summary>
        ArrayList m_ParityList = new ArrayList();

        public ParityList()
        {
        }

        /// <summary>
        /// Returns true as soon as an entry's symbol compares equal; an empty list or no match
        /// gives false.
        /// </summary>
        public bool FindParity(string f_strReference)
        {
            try
            {
                IEnumerator enumScrip = m_ParityList.GetEnumerator();
                Parity tmp = new Parity();

                while (enumScrip.MoveNext())
                {
                    tmp = (Parity)enumScrip.Current;
                    if (tmp.m_strSymbol.CompareTo(f_strReference) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ParityList FindScrip " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies every symbol into a new array in insertion order; an empty list gives a
        /// zero-length array, not null.
        /// </summary>
        public string[] GetSymbol()
        {
            try
            {
                String[] strSymbols = new String[m_ParityList.Count];
                Parity tmp = new Parity();
                for (int iCount = 0; iCount < m_ParityList.Count; iCount++)
                {
                    tmp = (Parity)m_ParityList[iCount];
                    strSymbols[iCount] = tmp.m_strSymbol;
                }
                return strSymbols;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ParityList GetFutureContract " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The scan has no break and keeps the last match, which is the only match because
        /// addParity rejects duplicate symbols; returns null when the symbol is absent.
        /// </summary>
        public string[] GetBaseContract(string f_strReference)
        {
            try
            {
                IEnumerator enumScrip = m_ParityList.GetEnumerator();
                Parity tmp = new Parity();
                string[] f_strBaseContract = null;
                while (enumScrip.MoveNext())
                {
                    tmp = (Parity)enumScrip.Current;
                    if (tmp.m_strSymbol.CompareTo(f_strReference) == 0)
                    {
                        f_strBaseContract = tmp.m_strBaseContract;
                    }
                }
                return f_strBaseContract;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ParityList GetBaseContract " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetBaseContract but for future contracts; the returned array is the one
        /// stored in the Parity, not a copy.
        /// </summary>
        public string[] GetFutureContract(string f_strReference)
        {
            try
            {
                IEnumerator enumScrip = m_ParityList.GetEnumerator();
                Parity tmp = new Parity();
                string[] f_strFutureContract = null;
                while (enumScrip.MoveNext())
                {
                    tmp = (Parity)enumScrip.Current;
                    if (tmp.m_strSymbol.CompareTo(f_strReference) == 0)
                    {
                        f_strFutureContract = tmp.m_strFutureContract;
                    }
                }
                return f_strFutureContract;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ParityList GetFutureContract " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Ignores a Parity whose symbol is already present, keeping the first one added;
        /// f_objParity must not be null, since its symbol is read first.
        /// </summary>
        public void addParity(Parity f_objParity)
        {
            if (!FindParity(f_objParity.m_strSymbol))
            {
                m_ParityList.Add(f_objParity);
            }
        }
        /// <summary>
        /// Fills the three ref arguments from the first entry whose symbol matches, then stops.
        /// When nothing matches they keep the values the caller passed in, so callers should set
        /// defaults first; for example, asking for an absent symbol with f_strCIF set to "0" leaves
        /// it "0".
        /// </summary>
        public void GetCustDutyInfo(string f_strSymbol, ref string f_strCIF, ref string f_strCustDuty, ref string f_strBankCost)
        {
            try
            {
                IEnumerator enumScrip = m_ParityList.GetEnumerator();
                
                while (enumScrip.MoveNext())
                {
                    Parity tmp =(Parity) enumScrip.Current;
                    if (tmp.m_strSymbol.CompareTo(f_strSymbol) == 0)
                    {
                        f_strCIF = tmp.m_strCIF;
                        f_strCustDuty = tmp.m_strCustomeDuty;
                        f_strBankCost = tmp.m_strBankCost;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("ParityList GetBaseContract " + e.ToString());
            }
        }
    }
}
