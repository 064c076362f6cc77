/*
 * Loads one printer parameter reply into the PP/LZ General page and keeps the label size fields in
 * step with the chosen unit. SetData_Page_PPLZGeneral decodes the reply's Data bytes and picks the
 * target control by Command. It checks the value against that control's item count or numeric
 * range, then writes it on the UI thread through Invoke; a bad value returns a progress bar error
 * string instead. The unit handler and the label Leave handler share CurrentPPLZLabelUnitIndex,
 * CurrentPPLZLabelWidth, CurrentPPLZLabelHeightContinuous and the inch fields in setting.AppInfo:
 * the first redisplays the stored sizes in the new unit, and the second writes the displayed sizes
 * back.
 */
using BarcodePrinter_API;
using Common_Method;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Printer_Utility
{
    public partial class PageParameter : PageBase
    {
        #region <<PP/LZ>> General (Offset)

        /// <summary>
        /// Set data in page 'PP/LZ General (Offset)';
        /// </summary>
        private string SetData_Page_PPLZGeneral(object form, ReceiveFormat src)
        {
            // Returns an empty string when the value was shown or the command was unknown, and a
            // formatted error text as soon as one value fails its check, so the caller can stop or
            // report per reply.
            int ivalue;
            decimal decvalue;
            PageParameter myForm = (PageParameter)form;

            // value starts at 0, so for commands of 2000 and above it is never decoded and stays
            // 0; decvalue stays 0 when a unit index matches no conversion case.
            UInt32 value = 0;
            decvalue = new decimal();

            #region <<預處理>>
            if (src.Command < 2000)
            {
                //41,42,151: 正數與數值範園判斷
                //136: -152mm ~ 152mm
                if (((int)INFO_PARAMETER_CODE.PRINT_OFFSET_X == src.Command) || ((int)INFO_PARAMETER_CODE.PRINT_OFFSET_Y == src.Command)
                    || ((int)INFO_PARAMETER_CODE.STRIPPER_OFFSET == src.Command) || ((int)INFO_PARAMETER_CODE.CUTTER_OFFSET == src.Command))
                {
                    // Offsets are read as signed and their bits are kept in the unsigned variable;
                    // each offset case casts back to int, so -8 dots becomes 0xFFFFFFF8 here and
                    // -8 again there.
                    value = (UInt32)ByteArrayConverter.ToInt32(src.Data);
                }
                else
                {
                    // Read unsigned, so the combo checks below need only an upper bound: a
                    // negative wire value would arrive as a huge number and fail the count test.
                    value = ByteArrayConverter.ToUInt32(src.Data);
                }
            }
            #endregion

            #region <<取值及檢查並顯示>>
            switch (src.Command)
            {
                case (int)INFO_PARAMETER_CODE.PRINTER_METHOD:
                    // The raw value is used directly as the combo index; with three entries, 0 to
                    // 2 are accepted and 3 is rejected.
                    if (value >= myForm.comboBox_PPLZ_Supply_PrintMethod.Items.Count)
                    {
                        // The error text pairs the page's own caption with the rejected raw value,
                        // so it reads in the UI language.
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Print_Method.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    // Control.Invoke runs the assignment on the UI thread and waits for it, so the
                    // next reply is not handled until the combo has changed.
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Supply_PrintMethod.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.FEED_MODE:
                    if (value >= myForm.comboBox_PPLZ_Control_FeedKey.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Feed_Key.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Control_FeedKey.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.AUTO_HEADCHECK:
                    if (value >= myForm.comboBox_PPLZ_Control_AutoHeadCheck.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Auto_Head_Check.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Control_AutoHeadCheck.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.AUTO_CALIBRATION:
                    if (value >= myForm.comboBox_PPLZ_Control_AutoCalibration.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Auto_Calibration.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Control_AutoCalibration.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.LANGUAGE:
                    ivalue = (int)value;
                    // The uint to int cast wraps anything above int.MaxValue to a negative number,
                    // e.g. 0xFFFFFFFF becomes -1, which this lower bound then rejects.
                    if ((0 > ivalue) || (ivalue > 2))
                    {
                        // The caption comes from the TITLE_MEDIA_TYPE resource rather than from a
                        // label on this page.
                        string result = CombineString.ErrorDataForProgressBar(
                            GetResourceString.GetString("TITLE_MEDIA_TYPE") + ":",
                            ivalue.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    // Values 0 and 1 pass the check but change nothing; only 2 touches the sensor
                    // type combo, selecting its third entry.
                    if (2 == ivalue)
                    {
                        myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Supply_SensorType.SelectedIndex = ivalue));
                    }
                    break;
                case (int)INFO_PARAMETER_CODE.PRINTER_TYPE:
                    ivalue = (int)value;
                    if ((0 > ivalue) || (ivalue > 2))
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Sensor_Type.Text,
                            ivalue.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    if (2 == ivalue)
                    {
                        // Sensor type 2 shares list entry 1 with type 1. The third entry is the
                        // Special language, which media type 2 selects.
                        ivalue = 1;
                    }
                    // Both this case and the LANGUAGE case write the same combo, so whichever
                    // reply is handled last decides what it shows.
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Supply_SensorType.SelectedIndex = ivalue));
                    break;
                case (int)INFO_PARAMETER_CODE.PRINT_OFFSET_X:
                    // Casting back to int restores the sign that the preprocessing kept, so
                    // offsets can be negative here.
                    ivalue = (int)value;
                    // The printer sends the offset in dots; it is converted into the unit the
                    // position boxes currently use, with the parent form's DPI as the scale.
                    switch (myForm.CurrentPPLZPOSUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.DotsToMM(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                        case 1://Inch
                            decvalue = UnitConverter.DotsToInch(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                        case 2:// Dots
                            decvalue = ivalue;
                            break;
                    }
                    // The range check is done in the displayed unit, so the limits are whatever
                    // the position box was last configured with for that unit.
                    if ((decvalue < myForm.numericUpDown_PPLZ_Position_X.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_Position_X.Maximum))
                    {
                        // The message shows the converted value with the unit label text, not the
                        // raw dot count the printer sent.
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Position_X_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_X_Coordinate.Text, unit);
                        return result;
                    }
                    // Value is set first and the Leave handler runs afterwards in its own Invoke,
                    // so the handler sees the new value.
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_X.Value = decvalue));
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_Leave(null, null)));
                    break;
                case (int)INFO_PARAMETER_CODE.PRINT_OFFSET_Y:
                    // Same path as the X offset, using the Y box and its own caption and unit
                    // label.
                    ivalue = (int)value;
                    switch (myForm.CurrentPPLZPOSUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.DotsToMM(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                        case 1://Inch
                            decvalue = UnitConverter.DotsToInch(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                        case 2:// Dots
                            decvalue = ivalue;
                            break;
                    }
                    if ((decvalue < myForm.numericUpDown_PPLZ_Position_Y.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_Position_Y.Maximum))
                    {
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Position_Y_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Y_Coordinate.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_Y.Value = decvalue));
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_Leave(null, null)));
                    break;
                // This command fills the cut action combo; the print method combo is filled by
                // PRINTER_METHOD above.
                case (int)INFO_PARAMETER_CODE.PRINT_METHOD:
                    if (value >= myForm.comboBox_PPLZ_Action_Cut.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Cut.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Action_Cut.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.TEAROFF:
                    if (value >= myForm.comboBox_PPLZ_Action_Peeler.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Peeler.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Action_Peeler.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.BACKFEED:
                    if (value >= myForm.comboBox_PPLZ_Action_Backfeed.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Backfeed.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Action_Backfeed.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.REPRINT_AFTER_ERROR:
                    if (value >= myForm.comboBox_PPLZ_Control_ReprintAfterError.Items.Count)
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Reprint_After_Error.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.comboBox_PPLZ_Control_ReprintAfterError.SelectedIndex = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.PRINT_DARKNESS:
                    // The unsigned value is compared against the decimal Minimum and Maximum of
                    // the box directly, with no unit conversion.
                    if ((value < myForm.numericUpDown_PPLZ_PrintDarkness.Minimum) ||
                        (value > myForm.numericUpDown_PPLZ_PrintDarkness.Maximum))
                    {
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Print_Darkness.Text,
                            value.ToString(CultureInfo.InvariantCulture));
                        return result;
                    }
                    // Cast to int so the lambda assigns an int, which converts implicitly to the
                    // decimal Value.
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_PrintDarkness.Value = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.PRINT_SPEED:
                    if ((value < myForm.numericUpDown_PPLZ_PrintSpeed.Minimum) ||
                        (value > myForm.numericUpDown_PPLZ_PrintSpeed.Maximum))
                    {
                        // Speed is range checked as a plain number, and its message adds the speed
                        // unit label text.
                        string unit = value.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Action_Print_Speed_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Print_Speed.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_PrintSpeed.Value = (int)value));
                    break;
                case (int)INFO_PARAMETER_CODE.WIDTH:
                    //"mm", "Inch";
                    ivalue = (int)value;
                    // Width arrives in 0.01 mm, e.g. 10000 becomes 100 mm; the label unit has only
                    // mm and inch cases, so any other index leaves decvalue at 0.
                    switch (myForm.CurrentPPLZLabelUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.MM0_01ToMM(ivalue);
                            break;
                        case 1://inch
                            decvalue = UnitConverter.MM0_01ToInch(ivalue);
                            break;
                    }

                    if ((decvalue < myForm.numericUpDown_PPLZ_LabelWidth.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_LabelWidth.Maximum))
                    {
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Label_Width_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Label_Width.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_LabelWidth.Value = decvalue));
                    // Running the label Leave handler stores the new width back into the shared
                    // 0.1 mm and 0.01 inch fields.
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Label_Leave(null, null)));
                    break;
                case (int)INFO_PARAMETER_CODE.LENGTH:
                    //"mm", "Inch";
                    ivalue = (int)value;
                    // Length arrives in 0.1 mm, a different scale from width, e.g. 1000 becomes
                    // 100 mm.
                    switch (myForm.CurrentPPLZLabelUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.MM0_1ToMM(ivalue);
                            break;
                        case 1://inch
                            decvalue = UnitConverter.MM0_1ToInch(ivalue);
                            break;
                    }

                    if ((decvalue < myForm.numericUpDown_PPLZ_LabelHeight.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_LabelHeight.Maximum))
                    {
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Label_Height_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Label_Height.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_LabelHeight.Value = decvalue));
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Label_Leave(null, null)));
                    break;
                case (int)INFO_PARAMETER_CODE.STRIPPER_OFFSET:
                    //"mm", "Inch", "Dots"
                    ivalue = (int)value;
                    // The stripper offset is signed 0.01 mm, e.g. -500 becomes -5 mm, and for the
                    // dots unit it is scaled by the parent form's DPI.
                    switch (myForm.CurrentPPLZPOSUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.MM0_01ToMM(ivalue);
                            break;
                        case 1://inch
                            decvalue = UnitConverter.MM0_01ToInch(ivalue);
                            break;
                        case 2://dots
                            decvalue = UnitConverter.MM0_01ToDots(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                    }

                    if ((decvalue < myForm.numericUpDown_PPLZ_TearOff.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_TearOff.Maximum))
                    {
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_TearOff_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Tear_Off.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_TearOff.Value = decvalue));
                    // The tear off box shares the position Leave handler with the X and Y offsets.
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_Leave(null, null)));
                    break;
                case (int)INFO_PARAMETER_CODE.CUTTER_OFFSET:
                    //"mm", "Inch", "Dots"
                    ivalue = (int)value;
                    // Same signed 0.01 mm conversion as the stripper offset, applied to the cutter
                    // box.
                    switch (myForm.CurrentPPLZPOSUnitIndex)
                    {
                        case 0://mm
                            decvalue = UnitConverter.MM0_01ToMM(ivalue);
                            break;
                        case 1://inch
                            decvalue = UnitConverter.MM0_01ToInch(ivalue);
                            break;
                        case 2://dots
                            decvalue = UnitConverter.MM0_01ToDots(ivalue, myForm.parentForm.CurrentDPIValue);
                            break;
                    }

                    if ((decvalue < myForm.numericUpDown_PPLZ_POS_Cutter.Minimum) ||
                        (decvalue > myForm.numericUpDown_PPLZ_POS_Cutter.Maximum))
                    {
                        string unit = decvalue.ToString(CultureInfo.InvariantCulture) + " " + label_PPLZ_Cutter_Unit.Text;
                        string result = CombineString.ErrorDataForProgressBar(myForm.label_PPLZ_Cutter.Text, unit);
                        return result;
                    }
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_POS_Cutter.Value = decvalue));
                    myForm.Invoke(new Action(() => myForm.numericUpDown_PPLZ_Position_Leave(null, null)));
                    break;
                default:
                    // An unknown command shows an error box on the calling thread; after it is
                    // closed the method still returns an empty string, so the caller sees no error
                    // text.
                    MessageBox.Show(GetResourceString.GetString("MSG_NO_THIS_ITEM"),
                        GetResourceString.GetString("MSG_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            #endregion

            // Empty string is the success marker that each early return above replaces with an
            // error message.
            return string.Empty;
        }

        /// <summary>
        /// Runs when the label unit changes; it sets the new range on the width and height boxes,
        /// then shows the stored sizes in that unit, falling back to defaults when a stored size
        /// does not fit the new range.
        /// </summary>
        private void comboBox_PPLZ_Label_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only read inside the catch blocks, where its properties supply the default width and
            // height in both units.
            XML xml = new XML();

            // The index is stored before the -1 check, so a cleared selection leaves -1 behind,
            // and both the Leave handler and SetData then skip their unit conversions.
            CurrentPPLZLabelUnitIndex = comboBox_PPLZ_Label_Unit.SelectedIndex;
            if (-1 == comboBox_PPLZ_Label_Unit.SelectedIndex) return;

            // Persists the chosen unit by indexing Constant.strLabelUnit, so the combo entries
            // must stay in the same order as that table.
            setting.AppInfo.Parameter_PPLZGeneral_LabelUnitType = Constant.strLabelUnit[CurrentPPLZLabelUnitIndex].Type;
            label_PPLZ_Label_Width_Unit.Text = comboBox_PPLZ_Label_Unit.Text;
            label_PPLZ_Label_Height_Unit.Text = comboBox_PPLZ_Label_Unit.Text;

            switch (CurrentPPLZLabelUnitIndex)
            {
                case 0://mm
                    // The range must be set before Value: a NumericUpDown throws
                    // ArgumentOutOfRangeException when given a value outside its current Minimum
                    // and Maximum.
                    SetNumericUpDownCondition(numericUpDown_PPLZ_LabelWidth, UnitType.mm,
                        Constant.strLabelWidth);
                    try
                    {
                        // The mm view is built from the 0.1 mm field, e.g. 1000 shows as 100 mm.
                        numericUpDown_PPLZ_LabelWidth.Value =
                            UnitConverter.MM0_1ToMM(CurrentPPLZLabelWidth);
                    }
                    catch (Exception)
                    {
                        // When the stored size does not fit, both the mm and inch forms are reset
                        // from the defaults so the two stay in step, and the assignment is
                        // retried.
                        CurrentPPLZLabelWidth = xml.Parameter_PPLZGeneral_LabelWidth;
                        setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch =
                            xml.Parameter_PPLZGeneral_LabelWidth_inch;
                        numericUpDown_PPLZ_LabelWidth.Value =
                            UnitConverter.MM0_1ToMM(CurrentPPLZLabelWidth);
                    }

                    SetNumericUpDownCondition(numericUpDown_PPLZ_LabelHeight, UnitType.mm,
                        Constant.strLabelHeight);
                    try
                    {
                        numericUpDown_PPLZ_LabelHeight.Value =
                            UnitConverter.MM0_1ToMM(CurrentPPLZLabelHeightContinuous);
                    }
                    catch (Exception)
                    {
                        CurrentPPLZLabelHeightContinuous = xml.Parameter_PPLZGeneral_LabelHeight;
                        setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch =
                            xml.Parameter_PPLZGeneral_LabelHeight_inch;
                        numericUpDown_PPLZ_LabelHeight.Value =
                            UnitConverter.MM0_1ToMM(CurrentPPLZLabelHeightContinuous);
                    }
                    break;
                // The inch view reads the separate 0.01 inch field rather than converting the mm
                // field, e.g. 400 shows as 4.00 inch.
                case 1://Inch
                    SetNumericUpDownCondition(numericUpDown_PPLZ_LabelWidth, UnitType.inch,
                        Constant.strLabelWidth);
                    try
                    {
                        numericUpDown_PPLZ_LabelWidth.Value =
                            UnitConverter.Inch0_01ToInch(setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch);
                    }
                    catch (Exception)
                    {
                        // Same fallback as the mm branch, resetting both forms before the retry.
                        CurrentPPLZLabelWidth = xml.Parameter_PPLZGeneral_LabelWidth;
                        setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch =
                            xml.Parameter_PPLZGeneral_LabelWidth_inch;
                        numericUpDown_PPLZ_LabelWidth.Value =
                            UnitConverter.Inch0_01ToInch(setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch);
                    }

                    SetNumericUpDownCondition(numericUpDown_PPLZ_LabelHeight, UnitType.inch,
                        Constant.strLabelHeight);
                    try
                    {
                        // Height in inches also comes from its own 0.01 inch field, so the Leave
                        // handler must keep that field current.
                        numericUpDown_PPLZ_LabelHeight.Value =
                            UnitConverter.Inch0_01ToInch(setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch);
                    }
                    catch (Exception)
                    {
                        CurrentPPLZLabelHeightContinuous = xml.Parameter_PPLZGeneral_LabelHeight;
                        setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch =
                            xml.Parameter_PPLZGeneral_LabelHeight_inch;
                        numericUpDown_PPLZ_LabelHeight.Value =
                            UnitConverter.Inch0_01ToInch(setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes both displayed sizes back into the shared fields in both stored forms, whichever
        /// box lost focus, so the unit handler can later redisplay them in either unit.
        /// </summary>
        private void numericUpDown_PPLZ_Label_Leave(object sender, EventArgs e)
        {
            switch (CurrentPPLZLabelUnitIndex)
            {
                case 0://mm
                    // The int cast drops any fraction the converter returns; 100 mm is stored as
                    // 1000 tenths.
                    CurrentPPLZLabelWidth =
                        (int)UnitConverter.MMToMM0_1(numericUpDown_PPLZ_LabelWidth.Value);
                    // The inch form is filled at the same time, so switching to inch later shows
                    // this size without reading the mm field.
                    setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch =
                        (int)UnitConverter.MMToInch0_01(numericUpDown_PPLZ_LabelWidth.Value);

                    CurrentPPLZLabelHeightContinuous =
                        (int)UnitConverter.MMToMM0_1(numericUpDown_PPLZ_LabelHeight.Value);
                    setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch =
                        (int)UnitConverter.MMToInch0_01(numericUpDown_PPLZ_LabelHeight.Value);
                    break;
                case 1://Inch
                    // From inches both forms are derived again, e.g. 4 inch is stored as 400
                    // hundredths plus its 0.1 mm equivalent, truncated by the cast.
                    CurrentPPLZLabelWidth =
                        (int)UnitConverter.InchToMM0_1(numericUpDown_PPLZ_LabelWidth.Value);
                    setting.AppInfo.Parameter_PPLZGeneral_LabelWidth_inch =
                        (int)UnitConverter.InchToInch0_01(numericUpDown_PPLZ_LabelWidth.Value);

                    CurrentPPLZLabelHeightContinuous =
                        (int)UnitConverter.InchToMM0_1(numericUpDown_PPLZ_LabelHeight.Value);
                    setting.AppInfo.Parameter_PPLZGeneral_LabelHeight_inch =
                        (int)UnitConverter.InchToInch0_01(numericUpDown_PPLZ_LabelHeight.Value);
                    break;
            }
        }
        #endregion
    }
}
