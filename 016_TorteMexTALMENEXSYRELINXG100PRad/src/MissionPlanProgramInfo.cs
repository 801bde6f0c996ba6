using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using UnityTranslatorWrapper;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	public enum UnitIDProgrammingAction
	{
		NO_ACTION = 0,
		PROGRAM_SPECIFIC_VALUE = 1,
		INCREMENT_FROM_LAST_PROGRAMMED = 2,
		USE_RADIO_PLAN = 3		
	}

	/// <summary>
	/// A structure containing basic mission plan information for programming and downloading.
	/// </summary>
	public sealed class MissionPlanProgramInfo
	{
		/// <summary>
		/// The Mission Plan XmlDocument.
		/// </summary>
		public XmlDocument Plan;
		public string Name = string.Empty;
		public int UnitID = -1;
		public bool Selected;
		public UnitIDProgrammingAction Action;
		public int LastProgrammed = -1;

		/// <summary>
		/// Determines if the plan was extracted from a radio.
		/// </summary>
		public bool ExtractedFromRadio = false;
		public string FullPath = string.Empty;

		public ManagedSyrelinOverrides Overrides;

		/// <summary>
		/// Builds an entry from a plan file. The name is the file name without its extension, in
		/// upper case: "C:\Plans\alpha.xml" gives "ALPHA". Plan stays null.
		/// </summary>
		public MissionPlanProgramInfo(string path)
			: this(null, Path.GetFileNameWithoutExtension(path).ToUpper(), false)
		{
			this.FullPath = path;
		}

		public MissionPlanProgramInfo(XmlDocument plan, string name, bool extracted)
		{
			this.Plan = plan;
			this.Name = name;
			this.ExtractedFromRadio = extracted;

			// CATS 3534: Truncation of the mission plan name 
			// only occurs when mission plan data is read from
			// a mission plan file.
			if ((!extracted) &&
				(Name.Length > 16))
			{
				// Only plans not extracted from a radio are cut. The modal warning blocks until it
				// is dismissed, and then a 20-character name keeps its first 16.
				MessageBox.Show(
                                "Maximum Name Length exceeded.  Name truncated to 16 characters.", "Warning",
				    MessageBoxButtons.OK,
				    MessageBoxIcon.Exclamation);

				Name = Name.Substring(0, 16);
			}

			this.Overrides = new ManagedSyrelinOverrides();
		}
	}
}
