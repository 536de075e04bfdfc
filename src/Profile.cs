/*
 * Holds one profile: an integer id, a name, a view type and an array of TagData entries. The
 * values are set together by the four-argument constructor or later through SetTagData, and read
 * back through the get methods.
 */
namespace SOLRILIN
{
	/// <summary>
	/// Summary description for Profile.
	/// </summary>
	public class Profile
	{
		public TagData[] m_TagDataList;
		public int m_nProfileId = 0;
		public string m_strProfileName = string.Empty;
		public string m_strViewType = string.Empty;

		public Profile()
		{
		}

		/// <summary>
		/// Stores the given array reference itself, so later changes to that array's elements show
		/// through getTagData.
		/// </summary>
		public Profile(int f_nProfileId, string f_strProfileName, string f_strViewType, TagData[] f_TagDataList)
		{
			m_nProfileId = f_nProfileId;
			m_strProfileName = f_strProfileName;
			m_strViewType = f_strViewType;
			m_TagDataList = f_TagDataList;
		}

		public int getProfileId()
		{
			return m_nProfileId;
		}

		public string getProfileName()
		{
			return m_strProfileName;
		}

		public string getViewType()
		{
			return m_strViewType;
		}

		public TagData[] getTagData()
		{
			return m_TagDataList;
		}

		public void SetTagData(TagData[] f_TagDataList)
		{
			m_TagDataList = f_TagDataList;
		}
	}
}
