/*
 * Defines settings nodes that form a tree. Each CBaseSettings keeps its children in m_SubNodes,
 * exposes them as the Items array, and derives a display title by looking up its NodeName as a
 * resource key. Subclass constructors run after the base ones, so the m_Name and default values
 * they set replace those set by the base. Members marked XmlIgnore, including the child list and
 * Items, stay out of XML serialization.
 */
namespace P6LibDLL
{
	public class CBaseSettingsN : GlobalizedObject
	{
	}
	
	public partial class CBaseSettings : GlobalizedObject
	{
		/// <summary>
		/// Title cache filled on the first NodeTitle read, and an empty value means it is not
		/// resolved yet.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		protected string m_Title;
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		protected string m_Name;
		/// <summary>
		/// Created on the first GetString call and reused after that.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		protected System.Resources.ResourceManager resourceManager;
		[System.Xml.Serialization.XmlIgnore]
		protected System.Collections.Generic.List<CBaseSettings> m_SubNodes;
		public CBaseSettings()
		{
			m_Title = "";
			m_Name = "";
			m_SubNodes = new System.Collections.Generic.List<CBaseSettings>();
		}
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		public virtual bool IsRoot
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				// Always false here; the property is virtual so a derived node can return true.
				return false;
			}
		}
		public virtual System.Collections.Generic.List<CBaseSettings> GetSubNodes()
		{
			// Returns the live list rather than a copy, so adding to it also changes what Items
			// returns.
			return m_SubNodes;
		}
		[System.ComponentModel.Browsable(false)]
		public virtual string NodeName
		{
			get
			{
				return m_Name;
			}
		}
		/// <summary>
		/// Looks key up in the library's CP6ResourceManager table. Null for a missing key.
		/// </summary>
		protected string GetString(string key)
		{
			if (resourceManager == null)
			{
				resourceManager = new System.Resources.ResourceManager(typeof(CP6ResourceManager));
			}
			return resourceManager.GetString(key);
		}
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		public virtual string NodeTitle
		{
			get
			{
				string result = null;
				// Example: with m_Name "OfficeDriverSettings" and no resource under that key,
				// GetString gives null, so the title becomes "OfficeDriverSettings" and is cached.
				// An empty name is never cached, so its lookup repeats on every read.
				if (!(string.IsNullOrEmpty(m_Title)))
				{
					result = m_Title;
				}
				else
				{
					m_Title = GetString(NodeName);
					if (string.IsNullOrEmpty(m_Title))
					{
						m_Title = NodeName;
					}
					result = m_Title;
				}
				return result;
			}
		}
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		public virtual CBaseSettings[] Items
		{
			get
			{
				// Returns a new array, so changing its elements or length leaves the node's
				// children as they were.
				return m_SubNodes.ToArray();
			}
			set
			{
				// Clear runs before AddRange, so a null value throws only after all existing
				// children are gone.
				m_SubNodes.Clear();
				m_SubNodes.AddRange(value);
			}
		}
	}
	
	public class CBaseDriverSettings : CBaseSettings
	{
		public bool Enabled { get; set; }
		[GlobalizedProperty(Editor = "")]
		public string SupportedModulesList { get; set; }
		public CBaseDriverSettings()
		: base()
		{
			// Base defaults, which every driver subclass here overwrites for SupportedModulesList.
			SupportedModulesList = "BLAH";
			Enabled = true;
		}
	}
	
	[GlobalizedProperty(Table = "P6LibDLL.MSProjectSettings")]
	public class CMSProjectDriverSettings : CBaseDriverSettings
	{
		public bool OverrideDurationLabels { get; set; }
		public bool RTLCorrections { get; set; }
		public bool RTLPrint { get; set; }
		public CMSProjectDriverSettings()
		: base()
		{
			// RTLPrint is not set here, so it keeps the bool default false.
			m_Name = "MSProjectDriverSettings";
			SupportedModulesList = "winproj.exe[winproj,12.0.*.*-12.0.*.*]";
			OverrideDurationLabels = true;
			RTLCorrections = true;
		}
	}
	
	public class COfficeDriverSettings : CBaseDriverSettings
	{
		public bool AlwaysUseHijriCalendar { get; set; }
		public COfficeDriverSettings()
		: base()
		{
			m_Name = "OfficeDriverSettings";
			SupportedModulesList = "Project";
			// Subclasses inherit this false value unless they set it again.
			AlwaysUseHijriCalendar = false;
		}
	}
	
	public class COutlookDriverSettings : COfficeDriverSettings
	{
		public COutlookDriverSettings()
		: base()
		{
			// Runs after the COfficeDriverSettings constructor, replacing its name, while
			// SupportedModulesList stays "Project".
			m_Name = "OutLookDriverSettings";
			SupportedModulesList = "Project";
		}
	}
	
	public class CBaseModuleSettings : CBaseSettings
	{
	}
	
	public class CDangleSettings : CBaseSettings
	{
		public string ServerIP { get; set; }
		public CDangleSettings()
		: base()
		{
			ServerIP = "";
		}
	}
	
	public class CP6Settings : CBaseSettings
	{
		public bool WindowsJalaliDate { get; set; }
		public bool JalaliDateInNotePad { get; set; }
		public bool ParnianAutoUpdate { get; set; }
		public bool JalaliDateInMSProject { get; set; }
		public bool MSProjectRightToLeftPrint { get; set; }
		public bool MSProjectRTLCorrections { get; set; }
		public bool MSProjectPersianLables { get; set; }
		public bool MSProjectCorrectWeekNamesForAlefLam { get; set; }
		public bool MSPFixDateForMonthOffsets { get; set; }
		public bool JalaliDateInOutLook2007 { get; set; }
		public bool JalaliDateInWord2007 { get; set; }
		public bool JalaliDateInInfoPath2007 { get; set; }
		public bool JalaliDateInOneNote2007 { get; set; }
		public bool JalaliDateInExcel2007 { get; set; }
		public bool JalaliDateInPowerPoint2007 { get; set; }
		public bool JalaliDateInAccess2007 { get; set; }
		public bool JalaliDateInOutLook2010 { get; set; }
		public bool JalaliDateInWord2010 { get; set; }
		public bool JalaliDateInInfoPath2010 { get; set; }
		public bool JalaliDateInOneNote2010 { get; set; }
		public bool JalaliDateInExcel2010 { get; set; }
		public bool JalaliDateInPowerPoint2010 { get; set; }
		public bool JalaliDateInAccess2010 { get; set; }
		public string ServerIP { get; set; }
		public string ServerPort { get; set; }
		public bool JalaliDateInIE { get; set; }
		public bool ForceJalaliDateInOffice { get; set; }
		/// <summary>
		/// These defaults turn on every JalaliDateIn flag except JalaliDateInIE. ParnianAutoUpdate
		/// and MSProjectRightToLeftPrint start off, and both server fields start empty.
		/// </summary>
		public CP6Settings()
		: base()
		{
			ServerPort = "";
			WindowsJalaliDate = true;
			JalaliDateInNotePad = true;
			ParnianAutoUpdate = false;
			JalaliDateInMSProject = true;
			MSProjectRightToLeftPrint = false;
			MSProjectRTLCorrections = true;
			MSProjectPersianLables = true;
			MSPFixDateForMonthOffsets = true;
			JalaliDateInOutLook2007 = true;
			JalaliDateInExcel2007 = true;
			JalaliDateInWord2007 = true;
			JalaliDateInInfoPath2007 = true;
			JalaliDateInOneNote2007 = true;
			JalaliDateInPowerPoint2007 = true;
			JalaliDateInAccess2007 = true;
			JalaliDateInOutLook2010 = true;
			JalaliDateInExcel2010 = true;
			JalaliDateInWord2010 = true;
			JalaliDateInInfoPath2010 = true;
			JalaliDateInOneNote2010 = true;
			JalaliDateInPowerPoint2010 = true;
			JalaliDateInAccess2010 = true;
			JalaliDateInIE = false;
			ServerIP = "";
			MSProjectCorrectWeekNamesForAlefLam = true;
			ForceJalaliDateInOffice = true;
		}
	}
}
