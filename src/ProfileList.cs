/*
 * Keeps two separate collections: an ordered ArrayList of Profile objects found by id or name with
 * a linear scan, and a DataList of price alerts keyed by a TagData key string. Every alert method
 * that takes a key first normalises it by dropping its last character unless it already ends with
 * a colon. checkAlerts compares a last traded price with the stored conditions and, on a match,
 * records a history line and shows a message box. Failed profile lookups are logged through
 * AppConstants.WriteLog and give false or null.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for Profiles.
	/// </summary>
	public class ProfileList
	{
		public System.Collections.ArrayList m_ProfileList = new System.Collections.ArrayList();
		private DataList alertsProfile;
		/// <summary>
		/// Alert text lines added by generateAlert and joined by getAlertHistory.
		/// </summary>
		private Vector vectAlertHistory;
		/// <summary>
		/// Lower time bound for alerts: checkCriteria only fires when the current time is strictly
		/// greater, and the value stays 0 until setTimeStamp is called.
		/// </summary>
		private int iTimeStamp;
	

		public ProfileList()
		{
			alertsProfile = new DataList();
			vectAlertHistory = new Vector();
		}

		/// <summary>
		/// Insert the Profile in the ArrayList.
		/// If profile already exists with the profileId the Profile object is updated.
		/// </summary>
		/// <param name="f_nProfileNo">The profile id of the profile.</param>
		/// <param name="f_objProfile">The Profile object, having all details of a profile</param>
		/// <returns>true if sucessful</returns>
		public bool putProfile(int f_nProfileNo, Profile f_objProfile)
		{
			// An existing profile with the same id is removed before the add, so the replacement
			// moves to the end of the list rather than keeping its old position.
			if(FindProfile(f_nProfileNo) == true)
			{
				removeProfile(f_nProfileNo);
			}
			m_ProfileList.Add(f_objProfile);
			return true;

		}

		public int Size()
		{
			if(m_ProfileList != null)
			{
				return m_ProfileList.Count;
			}
			return 0;
		}

		/// <summary>
		/// When no profile has this id, getProfile gives null and ArrayList.Remove finds nothing to
		/// remove, so the list is left unchanged.
		/// </summary>
		public void removeProfile(int f_nProfileNo)
		{
			Profile objProfile = getProfile(f_nProfileNo);
			m_ProfileList.Remove(objProfile);
		}

		/// <summary>
		/// An exception during the scan, such as an element that is not a Profile, is logged and
		/// reported as not found.
		/// </summary>
		public bool FindProfile(int f_nProfileNo)
		{
			try
			{
				IEnumerator enumProfiles = m_ProfileList.GetEnumerator();
				while(enumProfiles.MoveNext())
				{
					Profile objProfile = (Profile)enumProfiles.Current;
					if(objProfile.m_nProfileId == f_nProfileNo)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("FindProfile " + ex.ToString());
				return false;
			}
		}

		public Profile getProfile(int f_nProfileId)
		{
			try
			{
				int nProfileId = f_nProfileId;
				IEnumerator enumProfiles = m_ProfileList.GetEnumerator();
				while(enumProfiles.MoveNext())
				{
					Profile objProfile = (Profile)enumProfiles.Current;
					if(objProfile.m_nProfileId.CompareTo(nProfileId) == 0)
					{
						return objProfile;
					}
				}
				return null;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("ProfileList getProfile " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Matches with String.CompareTo, so a profile whose name is null throws inside the loop,
		/// which is logged and ends the search with null.
		/// </summary>
		public Profile getProfile(string f_strProfileName)
		{
			try
			{
				IEnumerator enumProfiles = m_ProfileList.GetEnumerator();
				while(enumProfiles.MoveNext())
				{
					Profile objProfile = (Profile)enumProfiles.Current;
					if(objProfile.m_strProfileName.CompareTo(f_strProfileName) == 0)
					{
						return objProfile;
					}
				}
				return null;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("ProfileList getProfile " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Copies the profiles into a new array in list order; replacing an element of that array
		/// does not change the list.
		/// </summary>
		public Profile[] getProfileList()
		{
			try
			{
				IEnumerator enumProfiles = m_ProfileList.GetEnumerator();
				Profile objProfile = new Profile();
				Profile[] objProfiles = new Profile[m_ProfileList.Count];
				int nIndex = 0;
				while(enumProfiles.MoveNext())
				{
					objProfile = (Profile)enumProfiles.Current;
					objProfiles[nIndex] = objProfile;
					nIndex++;
				}
				return objProfiles;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("ProfileList getProfileList " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// A new key stores the TagData and sends a real-time request for it. An existing key
		/// instead merges the new condition into the stored object through setAlerts and copies
		/// m_nReserved, which re-arms it for checkAlerts.
		/// </summary>
		public void addAlert(TagData objTag)
		{
			string strKey = objTag.m_strKeyOfData;
			// Example: a key "NSE:1" becomes "NSE:", while "NSE:" is left as it is.
			if(!strKey.EndsWith(":"))
			{
				strKey = strKey.Substring(0, strKey.Length - 1);
			}
			if(!ifAlertExists(strKey))
			{
				objTag.setAlerts(objTag.m_nReserved, objTag.m_nPrice);
				alertsProfile.PutData(objTag, strKey);
				AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objTag, 0);
				return;
			}
			TagData objTagData = (TagData)alertsProfile.GetData(strKey);
			objTagData.setAlerts(objTag.m_nReserved, objTag.m_nPrice);
			objTagData.m_nReserved = objTag.m_nReserved;
			alertsProfile.PutData(objTagData, strKey);
		}

		public void setTimeStamp(int ipTimeStamp)
		{
			iTimeStamp = ipTimeStamp;
		}

		public void removeAlert(string strKey)
		{
			string strAlertKey = strKey;
			if(!strAlertKey.EndsWith(":"))
			{
				strAlertKey = strAlertKey.Substring(0, strAlertKey.Length - 1);
			}
			if(ifAlertExists(strAlertKey))
			{
				TagData objTagData = (TagData)alertsProfile.GetData(strAlertKey);
				// When this is the stored object's last condition, the whole alert entry is
				// dropped after a real-time request is sent; otherwise only the htAlerts entry
				// under AppConstants.m_strRequestString is removed.
				if(objTagData.htAlerts.Count == 1)
				{
					AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objTagData, 0);
					alertsProfile.RemoveData(strAlertKey);
					return;
				}
				objTagData.htAlerts.Remove(AppConstants.m_strRequestString);
			}
		}

		public TagData getAlert(string strKey)
		{
			if(!strKey.EndsWith(":"))
			{
				strKey = strKey.Substring(0, strKey.Length - 1);
			}
			TagData objTagData = (TagData)alertsProfile.GetData(strKey);
			return objTagData;
		}

		/// <summary>
		/// Builds one line per stored condition, such as "desc LTP &gt; 100=key", so the caller can
		/// split off the key after the equals sign.
		/// </summary>
		public string[] getAlerts()
		{
			int nCount = 0;
			string[] strAlerts = new string[15];
			foreach(TagData objTagData in alertsProfile.GetDataList())
			{
				ICollection colKeys = objTagData.htAlerts.Keys;
				IEnumerator enumKeys = colKeys.GetEnumerator();
				while(enumKeys.MoveNext())
				{
					string strCondition = (string)enumKeys.Current;
					// Condition codes and set prices are both stored in htAlerts as strings, and
					// Convert.ToInt32 throws if a price is not numeric.
					int nSetPrice = Convert.ToInt32((string)objTagData.htAlerts[strCondition]);
					strAlerts[nCount] = objTagData.m_strScripDesc + " LTP " + getOperator(strCondition) + nSetPrice + "=" + objTagData.m_strKeyOfData;
					nCount++;
				}
			}
			string[] strReturn = new string[nCount];
			for(int i = 0; i < nCount; i++)
			{
				strReturn[i] = strAlerts[i];
			}
			return strReturn;
		}

		private string[] getAlertDesc(TagData f_objTagData)
		{
			int nCount = 0;
			string[] strAlerts = new string[3];
			TagData objTagData = f_objTagData;
			ICollection colKeys = objTagData.htAlerts.Keys;
			IEnumerator enumKeys = colKeys.GetEnumerator();
			while(enumKeys.MoveNext())
			{
				string strCondition = (string)enumKeys.Current;
				int nSetPrice = Convert.ToInt32((string)objTagData.htAlerts[strCondition]);
				strAlerts[nCount] = objTagData.m_strScripDesc + " LTP " + getOperator(strCondition) + nSetPrice;
				nCount++;
			}
			string[] strReturn = new string[nCount];
			for(int i = 0; i < nCount; i++)
			{
				strReturn[i] = strAlerts[i];
			}
			return strReturn;
		}

		/// <summary>
		/// Code 10 maps to greater-than and 11 to less-than; 12 and any other code map to equals.
		/// </summary>
		private string getOperator(string strpCondition)
		{
			switch(Convert.ToInt32(strpCondition))
			{
				case 10:
					return "> ";
				case 11:
					return "< ";
				default:
					return "= ";
			}
		}

		public TagData[] getAlertsProfile()
		{
			Data[] objDataList = alertsProfile.GetDataList();
			TagData[] objTagDataList = new TagData[objDataList.Length];
			for(int i = 0; i < objDataList.Length; i++)
			{
				objTagDataList[i] = (TagData)objDataList[i];
			}
			return objTagDataList;
		}

		/// <summary>
		/// Joins the history lines, each followed by a blank line, for example two alerts give
		/// "a\r\n\r\nb\r\n\r\n".
		/// </summary>
		public string getAlertHistory()
		{
			int nSize = vectAlertHistory.size();
			string strHistory = "";
			for(int i = 0; i < nSize; i++)
			{
				string strAlert = (string)vectAlertHistory.elementAt(i);
				strHistory = strHistory + strAlert + "\r\n\r\n";
			}
			return strHistory;
		}

		public int getNoOfAlerts()
		{
			return alertsProfile.Size();
		}

		public bool ifAlertExists(string strKey)
		{
			if(!strKey.EndsWith(":"))
			{
				strKey = strKey.Substring(0, strKey.Length - 1);
			}
			return alertsProfile.FindData(strKey);
		}

		/// <summary>
		/// Does nothing unless the key holds an alert and that alert is armed, meaning m_nReserved
		/// is above 0.
		/// </summary>
		public void checkAlerts(string strKey, int ipLTP, int iCurrentTime)
		{
			if(!strKey.EndsWith(":"))
			{
				strKey = strKey.Substring(0, strKey.Length - 1);
			}
			if(ifAlertExists(strKey))
			{
				TagData objTagData = (TagData)alertsProfile.GetData(strKey);
				if(objTagData.m_nReserved > 0)
				{
					int nCondition = 10;
					// Tries conditions 10, 11 and 12 in that order, and only the first one that
					// matches fires.
					for(int i = 0; i < 3; i++)
					{
						string strCondition = nCondition.ToString();
						if(objTagData.htAlerts.ContainsKey(strCondition))
						{
							int nSetPrice = Convert.ToInt32((string)objTagData.htAlerts[strCondition]);
							if(checkCriteria(Convert.ToInt32(strCondition), nSetPrice, ipLTP, iCurrentTime))
							{
								// Disarms the alert so later prices do not fire it again until
								// addAlert sets m_nReserved once more.
								objTagData.m_nReserved = 0;
								string strAlert = "[" + Utilities.ConvertToTime(iCurrentTime) + "] Alert generated, " + objTagData.m_strScripDesc + " LTP " + getOperator(strCondition) + Utilities.GetPrice(nSetPrice, Convert.ToInt32(objTagData.m_strLTP), Utilities.GetPriceSignIndicator(objTagData.m_nSegmentId));
								generateAlert(strAlert);
								return;
							}
						}
						nCondition++;
					}
				}
			}
		}

		/// <summary>
		/// Example: condition 10 with set price 100, LTP 105 and a current time above iTimeStamp
		/// returns true, while an LTP of 100 returns false.
		/// </summary>
		private bool checkCriteria(int iCondition, int ipSetPrice, int ipLTP, int iCurrentTime)
		{
			switch(iCondition)
			{
				case 10:
					return ipLTP > ipSetPrice && iCurrentTime > iTimeStamp;
				case 11:
					return ipLTP < ipSetPrice && iCurrentTime > iTimeStamp;
				case 12:
					return ipLTP == ipSetPrice && iCurrentTime > iTimeStamp;
				default:
					return false;
			}
		}

		/// <summary>
		/// MessageBox.Show is modal, so the calling thread waits until the user dismisses the
		/// alert.
		/// </summary>
		private void generateAlert(string f_strAlertString)
		{
			vectAlertHistory.Add(f_strAlertString);
			if(vectAlertHistory.size() > 10)
			{
				vectAlertHistory.Remove(vectAlertHistory.size());
			}
			MessageBox.Show(f_strAlertString, "MVMP", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private bool checkCriteria(int ipSetPrice, int ipLTP, int iCondition)
		{
			switch(iCondition)
			{
				case 10:
					return ipLTP > ipSetPrice;
				case 11:
					return ipLTP < ipSetPrice;
				case 12:
					return ipLTP == ipSetPrice;
				default:
					return false;
			}
		}
	}
}
