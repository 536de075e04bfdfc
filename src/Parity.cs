/*
 * Plain holder for one parity-calculator symbol's cost inputs and its lists of base and future
 * contract names, all stored as given.
 */
namespace SOLRILIN
{
    public class Parity
    {
        public string m_strSymbol = string.Empty;
        public string m_strCIF = string.Empty;
        public string m_strCustomeDuty = string.Empty;
        public string m_strBankCost = string.Empty;
        public string[] m_strBaseContract;
        /// <summary>
        /// Arrays are stored by reference, so later changes the caller makes to the passed arrays
        /// show up here; the default constructor leaves both null.
        /// </summary>
        public string[] m_strFutureContract;


        public Parity()
    	{ 
        
    	}

        public Parity(string f_strSymbol, string f_strCIF, string f_strCustomDuty, string f_strBankDuty,
            string[] f_strBaseContract, string[] f_strFutureContract)
        { 
            m_strSymbol = f_strSymbol;
            m_strCIF = f_strCIF;
            m_strCustomeDuty = f_strCustomDuty;
            // The parameter f_strBankDuty fills m_strBankCost.
            m_strBankCost = f_strBankDuty;
            m_strBaseContract = f_strBaseContract;
            m_strFutureContract = f_strFutureContract;
        
        }
    }
}
