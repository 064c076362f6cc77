/*
 * Fills the parameter page's option lists, copies PPLZ General and Bluetooth settings between the
 * stored AppInfo and the controls, and passes get and send requests to the parent form. The
 * constructor registers one loader and one saver per tab, so LoadSetting and SaveSetting visit
 * both tabs in the same order. Positions are held in fields as dots and offsets as 0.1 mm.
 * ShowPPLZPosition converts them into the chosen unit for display, and the Leave handler converts
 * edits back, so saving reads the fields rather than the boxes. Send handlers save first, so the
 * commands they build carry what the screen shows.
 */
using System;
using System.Windows.Forms;
using Common_Method;

namespace Printer_Utility
{
	/// <summary>
	/// The page's members that FormMain calls, and the PPLZ General tab's settings and buttons.
	/// </summary>
	public partial class PageParameter : PageBase
	{
		int CurrentPPLZLabelUnitIndex = -1;
		/// <summary>
		/// 0.1 mm.
		/// </summary>
		int CurrentPPLZLabelWidth;
		int CurrentPPLZLabelHeightContinuous;
		/// <summary>
		/// Stays -1 until the position unit box first gets a selection; ShowPPLZPosition and the
		/// Leave handler do nothing while it is -1.
		/// </summary>
		int CurrentPPLZPOSUnitIndex = -1;
		/// <summary>
		/// Dots.
		/// </summary>
		int CurrentPPLZPositionX;
		/// <summary>
		/// Dots, like X: ShowPPLZPosition and the Leave handler scale both by the same ratio.
		/// </summary>
		int CurrentPPLZPositionY;
		/// <summary>
		/// 0.1 mm.
		/// </summary>
		int CurrentPPLZTearOff;
		/// <summary>
		/// 0.1 mm, like TearOff.
		/// </summary>
		int CurrentPPLZCutter;

		/// <summary>
		/// LoadSetting and SaveSetting run these in array order, so a new tab needs an entry in
		/// both arrays.
		/// </summary>
		LoadSettingCB[] loadSettings;
		SaveSettingCB[] saveSettings;

		public PageParameter(FormMain form) : base(form)
		{
			// The lists are filled before LoadSetting runs, because SetIndex falls back to item 0
			// and needs items to select.
			InitializeComponent();
			string[] disableEnable = { GetResourceString.GetString("TITLE_DISABLE"), GetResourceString.GetString("TITLE_ENABLE") };
			foreach (ComboBox comboBox in new ComboBox[] { comboBox_PPLZ_Action_Cut, comboBox_PPLZ_Action_Peeler, comboBox_PPLZ_Action_Backfeed,
				comboBox_PPLZ_Control_FeedKey, comboBox_PPLZ_Control_AutoHeadCheck, comboBox_PPLZ_Control_AutoCalibration,
				comboBox_PPLZ_Control_ReprintAfterError, comboBox_BT_Inquiry_Control })
			{
				comboBox.Items.AddRange(disableEnable);
			}
			comboBox_PPLZ_Supply_SensorType.Items.AddRange(new object[] { GetResourceString.GetString("TITLE_SBPL"), GetResourceString.GetString("TITLE_ZPL"), GetResourceString.GetString("TITLE_SPECIAL") });
			comboBox_PPLZ_Supply_PrintMethod.Items.AddRange(new object[] { GetResourceString.GetString("TITLE_THERMAL_TRANSFER"), GetResourceString.GetString("TITLE_DIRECT_THERMAL") });
			foreach (UnitTypeData data in Constant.strLabelUnit)
				comboBox_PPLZ_Label_Unit.Items.Add(data.Name);
			foreach (UnitTypeData data in Constant.strPositionUnit)
				comboBox_PPLZ_POS_Unit.Items.Add(data.Name);
			numericUpDown_PPLZ_PrintSpeed.Minimum = Constant.PrintSpeedMin;
			numericUpDown_PPLZ_PrintSpeed.Maximum = Constant.PrintSpeedMax;

			loadSettings = new LoadSettingCB[] { LoadSetting_PPLZGeneral, LoadSetting_Bluetooth };
			saveSettings = new SaveSettingCB[] { SaveSetting_PPLZGeneral, SaveSetting_Bluetooth };
			LoadSetting();
			ChangePage(form.EmulationValue);
		}

		public override void LoadSetting()
		{
			foreach (LoadSettingCB load in loadSettings)
				load(ref setting.AppInfo);
		}

		public override void SaveSetting()
		{
			foreach (SaveSettingCB save in saveSettings)
				save();
		}

		/// <summary>
		/// The PPLZ General tab is shown for the SZPL emulation only.
		/// </summary>
		public override void ChangePage(int emulation)
		{
			// Only an emulation value of 0x5A shows the tab, and it is inserted at index 0 so it
			// comes first.
			bool isPPLZ = 0x5A == emulation;
			if (isPPLZ && !tabControl_Parameter.TabPages.Contains(tabPage_PPLZ_General))
				tabControl_Parameter.TabPages.Insert(0, tabPage_PPLZ_General);
			else if (!isPPLZ && tabControl_Parameter.TabPages.Contains(tabPage_PPLZ_General))
				tabControl_Parameter.TabPages.Remove(tabPage_PPLZ_General);
			// Passing through -1 makes the set to 0 a real change, so SelectedIndexChanged fires
			// even if the first tab was already selected.
			tabControl_Parameter.SelectedIndex = -1;
			tabControl_Parameter.SelectedIndex = 0;
		}

		/// <summary>
		/// The positions are kept in dots, so their shown values and ranges follow the new DPI.
		/// </summary>
		public void ChangeDPI()
		{
			ShowPPLZPosition();
		}

		static void SetIndex(ComboBox comboBox, int index)
		{
			// A stored index outside the list shows item 0 instead. For example, index 5 on the
			// two-item Disable/Enable list selects item 0.
			comboBox.SelectedIndex = (0 <= index && index < comboBox.Items.Count) ? index : 0;
		}

		void LoadSetting_PPLZGeneral(ref XML paraValue)
		{
			SetIndex(comboBox_PPLZ_Supply_SensorType, paraValue.Parameter_PPLZGeneral_SensorTypeIndex);
			SetIndex(comboBox_PPLZ_Supply_PrintMethod, 0);
			SetIndex(comboBox_PPLZ_Control_FeedKey, paraValue.Parameter_PPLZGeneral_FeedKeyIndex);
			SetIndex(comboBox_PPLZ_Control_AutoHeadCheck, paraValue.Parameter_PPLZGeneral_AutoHeadCheckIndex);
			SetIndex(comboBox_PPLZ_Control_AutoCalibration, paraValue.Parameter_PPLZGeneral_AutoCalibrationIndex);
			SetIndex(comboBox_PPLZ_Control_ReprintAfterError, paraValue.Parameter_PPLZGeneral_ReprintAfterErrorIndex);
			SetIndex(comboBox_PPLZ_Action_Cut, paraValue.Parameter_PPLZGeneral_CutterIndex);
			SetIndex(comboBox_PPLZ_Action_Peeler, paraValue.Parameter_PPLZGeneral_PeelerIndex);
			SetIndex(comboBox_PPLZ_Action_Backfeed, paraValue.Parameter_PPLZGeneral_BackfeedIndex);
			// Clamping keeps a stored value outside the box's range from making the Value setter
			// throw.
			numericUpDown_PPLZ_PrintDarkness.Value = Math.Max(numericUpDown_PPLZ_PrintDarkness.Minimum, Math.Min(numericUpDown_PPLZ_PrintDarkness.Maximum, paraValue.Parameter_PPLZGeneral_PrintDarkness));
			numericUpDown_PPLZ_PrintSpeed.Value = Math.Max(numericUpDown_PPLZ_PrintSpeed.Minimum, Math.Min(numericUpDown_PPLZ_PrintSpeed.Maximum, paraValue.Parameter_PPLZGeneral_PrintSpeed));

			CurrentPPLZLabelWidth = paraValue.Parameter_PPLZGeneral_LabelWidth;
			CurrentPPLZLabelHeightContinuous = paraValue.Parameter_PPLZGeneral_LabelHeight;
			UnitType labelUnit = paraValue.Parameter_PPLZGeneral_LabelUnitType;
			// FindIndex returns -1 for a unit type not in the table, and Math.Max turns that into
			// the first unit.
			int unitIndex = Array.FindIndex(Constant.strLabelUnit, data => data.Type == labelUnit);
			// Clearing first forces SelectedIndexChanged even when the stored unit is already the
			// selected one.
			comboBox_PPLZ_Label_Unit.SelectedIndex = -1;
			comboBox_PPLZ_Label_Unit.SelectedIndex = Math.Max(0, unitIndex);

			CurrentPPLZPositionX = paraValue.Parameter_PPLZGeneral_PositionX;
			CurrentPPLZPositionY = paraValue.Parameter_PPLZGeneral_PositionY;
			CurrentPPLZTearOff = paraValue.Parameter_PPLZGeneral_TearOff;
			CurrentPPLZCutter = paraValue.Parameter_PPLZGeneral_Cutter;
			// The fields must be set before this step, because both paths display them. On the
			// first load, selecting item 0 raises the change handler, which records the unit index
			// and calls ShowPPLZPosition. Later loads redraw directly in the unit already chosen.
			if (-1 == comboBox_PPLZ_POS_Unit.SelectedIndex)
				comboBox_PPLZ_POS_Unit.SelectedIndex = 0;
			else
				ShowPPLZPosition();
		}

		void SaveSetting_PPLZGeneral()
		{
			// Runs the Leave handlers so that a value still being edited in a box is copied into
			// the fields before they are stored.
			numericUpDown_PPLZ_Label_Leave(null, null);
			numericUpDown_PPLZ_Position_Leave(null, null);

			XML backupInformation = setting.AppInfo;

			backupInformation.Parameter_PPLZGeneral_SensorTypeIndex = comboBox_PPLZ_Supply_SensorType.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_FeedKeyIndex = comboBox_PPLZ_Control_FeedKey.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_AutoHeadCheckIndex = comboBox_PPLZ_Control_AutoHeadCheck.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_AutoCalibrationIndex = comboBox_PPLZ_Control_AutoCalibration.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_ReprintAfterErrorIndex = comboBox_PPLZ_Control_ReprintAfterError.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_CutterIndex = comboBox_PPLZ_Action_Cut.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_PeelerIndex = comboBox_PPLZ_Action_Peeler.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_BackfeedIndex = comboBox_PPLZ_Action_Backfeed.SelectedIndex;
			backupInformation.Parameter_PPLZGeneral_PrintDarkness = (int)numericUpDown_PPLZ_PrintDarkness.Value;
			backupInformation.Parameter_PPLZGeneral_PrintSpeed = (int)numericUpDown_PPLZ_PrintSpeed.Value;
			backupInformation.Parameter_PPLZGeneral_LabelWidth = CurrentPPLZLabelWidth;
			backupInformation.Parameter_PPLZGeneral_LabelHeight = CurrentPPLZLabelHeightContinuous;
			backupInformation.Parameter_PPLZGeneral_PositionX = CurrentPPLZPositionX;
			backupInformation.Parameter_PPLZGeneral_PositionY = CurrentPPLZPositionY;
			backupInformation.Parameter_PPLZGeneral_TearOff = CurrentPPLZTearOff;
			backupInformation.Parameter_PPLZGeneral_Cutter = CurrentPPLZCutter;
		}

		private void comboBox_PPLZ_POS_Unit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while the box is being cleared, so CurrentPPLZPOSUnitIndex keeps its last
			// valid value.
			if (-1 == comboBox_PPLZ_POS_Unit.SelectedIndex) return;
			CurrentPPLZPOSUnitIndex = comboBox_PPLZ_POS_Unit.SelectedIndex;
			ShowPPLZPosition();
		}

		static void SetValue(NumericUpDown control, decimal value)
		{
			control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
		}

		/// <summary>
		/// Shows the stored positions (dots) and offsets (0.1 mm) in the chosen unit.
		/// </summary>
		void ShowPPLZPosition()
		{
			// Does nothing before a unit is chosen, because the index would be out of range for
			// strPositionUnit.
			if (-1 == CurrentPPLZPOSUnitIndex) return;
			UnitType unit = Constant.strPositionUnit[CurrentPPLZPOSUnitIndex].Type;
			foreach (Label label in new Label[] { label_PPLZ_Position_X_Unit, label_PPLZ_Position_Y_Unit, label_PPLZ_TearOff_Unit, label_PPLZ_Cutter_Unit })
				label.Text = comboBox_PPLZ_POS_Unit.Text;
			// Ranges are set before the values, so SetValue clamps each value against the new
			// unit's limits.
			SetNumericUpDownCondition(numericUpDown_PPLZ_Position_X, unit, Constant.strPOSPPLZPositionX);
			SetNumericUpDownCondition(numericUpDown_PPLZ_Position_Y, unit, Constant.strPOSPPLZPositionY);
			SetNumericUpDownCondition(numericUpDown_PPLZ_TearOff, unit, Constant.strPOSTearOff);
			SetNumericUpDownCondition(numericUpDown_PPLZ_POS_Cutter, unit, Constant.strPOSCutter);
			// Positions are kept in dots and offsets in 0.1 mm.
			decimal dotsToUnit = ToMM(UnitType.dots) / ToMM(unit);
			decimal mmToUnit = 1 / ToMM(unit);
			SetValue(numericUpDown_PPLZ_Position_X, CurrentPPLZPositionX * dotsToUnit);
			SetValue(numericUpDown_PPLZ_Position_Y, CurrentPPLZPositionY * dotsToUnit);
			// Offsets are first turned from 0.1 mm into millimetres and then into the chosen unit.
			SetValue(numericUpDown_PPLZ_TearOff, UnitConverter.MM0_1ToMM(CurrentPPLZTearOff) * mmToUnit);
			SetValue(numericUpDown_PPLZ_POS_Cutter, UnitConverter.MM0_1ToMM(CurrentPPLZCutter) * mmToUnit);
		}

		/// <summary>
		/// Keeps the shown positions as dots and the offsets as 0.1 mm.
		/// </summary>
		private void numericUpDown_PPLZ_Position_Leave(object sender, EventArgs e)
		{
			if (-1 == CurrentPPLZPOSUnitIndex) return;
			UnitType unit = Constant.strPositionUnit[CurrentPPLZPOSUnitIndex].Type;
			// These are the inverse of the factors in ShowPPLZPosition. With the same example
			// values, a shown 10 becomes 10 × 1 / 0.125 = 80 dots.
			decimal toDots = ToMM(unit) / ToMM(UnitType.dots);
			decimal toMM = ToMM(unit);
			// Math.Round on decimal rounds halves to even, so a converted 12.5 is stored as 12. A
			// unit that does not divide into whole dots can shift the value slightly after each
			// round trip.
			CurrentPPLZPositionX = (int)Math.Round(numericUpDown_PPLZ_Position_X.Value * toDots);
			CurrentPPLZPositionY = (int)Math.Round(numericUpDown_PPLZ_Position_Y.Value * toDots);
			CurrentPPLZTearOff = (int)Math.Round(UnitConverter.MMToMM0_1(numericUpDown_PPLZ_TearOff.Value * toMM));
			CurrentPPLZCutter = (int)Math.Round(UnitConverter.MMToMM0_1(numericUpDown_PPLZ_POS_Cutter.Value * toMM));
		}

		private void button_PPLZ_General_Get_Click(object sender, EventArgs e)
		{
			int commandCount = 0;
			// The true flag builds the get form of the entries. The count comes back by ref and is
			// passed both into the Setnvrr command and to GetParameter, with
			// SetData_Page_PPLZGeneral as the callback.
			string entries = OutputXML.GetData_Page_PPLZGeneral(setting.AppInfo, true, ref commandCount);
			parentForm.GetParameter(ArgCommand.Setnvrr(false, commandCount, entries), commandCount, SetData_Page_PPLZGeneral, false);
		}

		private void button_PPLZ_General_Send_Click(object sender, EventArgs e)
		{
			// Saving first puts the on-screen values into AppInfo, which the command is built
			// from.
			SaveSetting_PPLZGeneral();
			int commandCount = 0;
			string entries = OutputXML.GetData_Page_PPLZGeneral(setting.AppInfo, false, ref commandCount);
			parentForm.SendData(ArgCommand.Setnvrs(false, commandCount, entries), true, null);
		}

		private void button_BT_Get_Click(object sender, EventArgs e)
		{
			int commandCount = 0;
			// Works like the PPLZ get, but builds the whole command here and uses
			// SetData_Page_Bluetooth as the callback.
			string command = GetData_Page_Bluetooth(true, ref commandCount);
			parentForm.GetParameter(command, commandCount, SetData_Page_Bluetooth, false);
		}

		private void button_BT_Send_Click(object sender, EventArgs e)
		{
			// Saves before building the command, for the same reason as the PPLZ send.
			SaveSetting_Bluetooth();
			int commandCount = 0;
			parentForm.SendData(GetData_Page_Bluetooth(false, ref commandCount), true, null);
		}
	}
}
