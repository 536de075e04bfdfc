/*
 * Loads an INI-style file from the application's folder into memory as a list of IniFileSection
 * objects, lets callers read and change keys, and writes the whole list back on SaveFile. The
 * constructor parses the file once. After that, ReadKey and WriteKey work only on the in-memory
 * list, so changes reach disk only through SaveFile. Section names stay unique in the list because
 * WriteKey adds a section only when none matches.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;
namespace SOLRILIN
{
	public class IniFile
	{
		/// <summary>
		/// Sections in order of first appearance; SaveFile writes them in this order.
		/// </summary>
		private ArrayList m_SectionList=new System.Collections.ArrayList();
		private string m_strIniFilename=string.Empty;

		public IniFile(String f_strIniFilename)
		{
			// The name is combined with the folder of the running assembly, so a relative name
			// refers to a file beside the executable.
			m_strIniFilename=System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),f_strIniFilename);

			string strReadLine;
			string[]strLines; 
			string[]strEquals;
			string strkey="";
			string strValue="";
			int nLeftBracteIndex=-1;
			int RightbBracteIndex=-1;
			string strSectionName=string.Empty;
			int nLength = 0;


			if (System.IO.File.Exists(m_strIniFilename))
			{
				StreamReader objStreamReader;
				objStreamReader = System.IO.File.OpenText(m_strIniFilename);

				// Lines are buffered first, and the capacity doubles whenever it fills, so the
				// line count is not capped at 100.
				strLines=new string[100];	// Initial capacity of 100 lines, grown as needed
				
				while((strReadLine= objStreamReader.ReadLine())!=null)
				{
					if(nLength==strLines.Length)
						Array.Resize(ref strLines,strLines.Length*2);
					strLines[nLength]=strReadLine;
					nLength++;
				}
				objStreamReader.Close();

				for(int nIndex = 0; nIndex < nLength; nIndex++)
				{
					nLeftBracteIndex=-1;
					RightbBracteIndex=-1;
					// Only a '[' at column 0 starts a section, and the name is the text between it
					// and the first ']'. Key lines that come before any section go into a section
					// with an empty name.
					nLeftBracteIndex=strLines[nIndex].IndexOf("[");
					if(nLeftBracteIndex==0)
					{
						RightbBracteIndex=strLines[nIndex].IndexOf("]");
						strSectionName=strLines[nIndex].Substring(1,RightbBracteIndex-1);
					}
					else
					{
						// Lines with an '=' at index 0 are ignored, as are lines with neither a
						// leading '[' nor an '=', so comments and blank lines are dropped by
						// SaveFile. The key is the text before the first '=' and the value is
						// everything after it, untrimmed: 'a = b=c' gives key 'a ' and value '
						// b=c'. A repeated key overwrites the earlier value through WriteKey.
						if(strLines[nIndex].IndexOf("=")>0)
						{
							strEquals=Split(strLines[nIndex],"=");
							if(strEquals.Length>=2)
							{
								strkey=strEquals[0];
								strValue=strLines[nIndex].Substring(strkey.Length+1);
								WriteKey(strSectionName,strkey,strValue);
							}
						}
					}
				}
			}
          

		}

		/// <summary>
		/// Names are compared with String.CompareTo, a culture-aware comparison that treats case
		/// differences as unequal.
		/// </summary>
		public bool FindSection(string f_strSectionName)
		{
			try
			{	
				IEnumerator objEnumerator = m_SectionList.GetEnumerator();
				IniFileSection objIniFileSection= new IniFileSection();
				while(objEnumerator.MoveNext())
				{
					objIniFileSection=(IniFileSection)objEnumerator.Current;
					if(objIniFileSection.m_strSectionName.CompareTo(f_strSectionName)==0)
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception ex)
			{
				 Console.WriteLine(ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Leaves f_strKeyValue unchanged when the section or key is missing, so callers can
		/// pre-load a default. Only an exception resets it to empty.
		/// </summary>
		public void ReadKey(string f_strSectionName, string f_strKeyName,ref string f_strKeyValue)
		{
			try
			{
				IEnumerator objEnumerator = m_SectionList.GetEnumerator();
				IniFileSection objIniFileSection= new IniFileSection();
				while(objEnumerator.MoveNext())
				{
					objIniFileSection=(IniFileSection)objEnumerator.Current;
					if(objIniFileSection.m_strSectionName.CompareTo(f_strSectionName)==0 && objIniFileSection.FindEntry(f_strKeyName))
					{
						f_strKeyValue=objIniFileSection.GetValue(f_strKeyName);
					}
				}
				
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				f_strKeyValue=string.Empty;
			}
		}

		/// <summary>
		/// Same lookup as the string overload. A value Convert.ToInt32 cannot parse throws and sets
		/// the result to 0, while a missing key keeps the caller's value.
		/// </summary>
		public void ReadKey(string f_strSectionName, string f_strKeyName,ref int f_nKeyValue)
		{
			try
			{
				IEnumerator objEnumerator = m_SectionList.GetEnumerator();
				IniFileSection objIniFileSection= new IniFileSection();
				while(objEnumerator.MoveNext())
				{
					objIniFileSection=(IniFileSection)objEnumerator.Current;
					if(objIniFileSection.m_strSectionName.CompareTo(f_strSectionName)==0 && objIniFileSection.FindEntry(f_strKeyName))
					{
						f_nKeyValue=Convert.ToInt32(objIniFileSection.GetValue(f_strKeyName));
					}
				}
				
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				f_nKeyValue=0;
			}
		}
		
        /// <summary>
        /// Updates the key if the matching section already has it and adds it otherwise. If no
        /// section matches, it appends a new section holding just this key. FindEntry is checked
        /// first because IniFileSection.AddEntry throws on an existing key.
        /// </summary>
        public void WriteKey(string f_strSectionName, string f_strKeyName,string f_strKeyValue)
		{
			try
			{
				bool bSectionFound=false;
				IEnumerator objEnumerator = m_SectionList.GetEnumerator();
				IniFileSection objIniFileSection= new IniFileSection();
				while(objEnumerator.MoveNext())
				{
					objIniFileSection=(IniFileSection)objEnumerator.Current;
					if(objIniFileSection.m_strSectionName.CompareTo(f_strSectionName)==0)
					{
						bSectionFound=true;
						
						if(objIniFileSection.FindEntry(f_strKeyName))
						{
							objIniFileSection.UpdateEntry(f_strKeyName,f_strKeyValue);
						}
						else
						{
							objIniFileSection.AddEntry(f_strKeyName,f_strKeyValue);
						}
					}
				}
				if(!bSectionFound)
				{
					IniFileSection objNewIniSection= new IniFileSection(f_strSectionName);
					objNewIniSection.AddEntry(f_strKeyName,f_strKeyValue);
					m_SectionList.Add(objNewIniSection);
				}

			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Splits on every occurrence of the delimiter and returns one more token than the number
		/// of delimiters found; for example 'a=b=' gives 'a', 'b' and ''. A source with no
		/// delimiter comes back as a single token. Exceptions are written to the console and the
		/// method returns null.
		/// </summary>
		public string[] Split(string f_strSource,string f_strDlmter)
		{
			try
			{
				string[] strTokens=new string[200];// Max 200 Parameters are allowed
				string[] strReturnString;
				string strText=string.Empty;
				int nCount=0,nDlmtrIndex=0;
				strText=f_strSource;
				do
				{
					nDlmtrIndex=strText.IndexOf(f_strDlmter);
					if( nDlmtrIndex <0 )
					{
						strTokens[nCount]=strText;
					}
					else
					{
						strTokens[nCount]=strText.Substring(0,nDlmtrIndex);
						strText=strText.Substring(nDlmtrIndex+f_strDlmter.Length,  strText.Length-nDlmtrIndex - f_strDlmter.Length);
						nCount++;
					}



				} while(!(nDlmtrIndex < 0 || nCount==200)) ;

				if (nCount == 200)
				{
				     Console.WriteLine("Max 200 allowed");
				}

				strReturnString=new string[nCount+1];
                
				for(int nIndex=0; nIndex<= nCount; nIndex++)
				{
					strReturnString[nIndex]=strTokens[nIndex];
				}

				return strReturnString;
			}
			catch(Exception ex)
			{
				 Console.WriteLine(ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Rebuilds the whole file text from memory: '[name]', then the section's 'key=value'
		/// lines, each ending in CRLF. Key order within a section follows the Hashtable, not the
		/// order the keys were read.
		/// </summary>
		public void SaveFile()
		{
			string strFileData=string.Empty;
			IEnumerator objEnumerator = m_SectionList.GetEnumerator();
			IniFileSection objIniFileSection= new IniFileSection();
			while(objEnumerator.MoveNext())
			{
				objIniFileSection=(IniFileSection)objEnumerator.Current;
				strFileData=strFileData + "[" + objIniFileSection.m_strSectionName +"]" + "\r\n";
				strFileData = strFileData + objIniFileSection.GetDescription();
			}
			if(System.IO.File.Exists(m_strIniFilename))
			{
				System.IO.File.Delete(m_strIniFilename);
			}
            WriteToFile(strFileData);
		}

		public void WriteToFile(string f_strFileData)
		{
			// Append is false, so any existing content is replaced.
			StreamWriter objSW = new StreamWriter(m_strIniFilename, false);
			objSW.Write(f_strFileData);
			objSW.Close();
		}
		/// <summary>
		/// Lines are joined with no separator, so the returned text has no line breaks.
		/// </summary>
		public string ReadFile()
		{
			StreamReader objStreamReader;
			objStreamReader=System.IO.File.OpenText(m_strIniFilename);
			string strReadLine=string.Empty;
			string strFileContent=string.Empty;
			while((strReadLine= objStreamReader.ReadLine())!=null)
			{
				strFileContent=strFileContent+strReadLine;
			}
			objStreamReader.Close();
			return strFileContent;
		}
		public bool FileExists()
		{
			if(System.IO.File.Exists(m_strIniFilename))
			{
				return true;
			}
			return false;
		}

	}
}
