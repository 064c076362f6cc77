/*
 * Handles the Bluetooth settings of the printer parameter page: it loads stored values into the
 * controls, normalizes them, saves them back, builds the command string that reads or writes them
 * on the printer, and applies each printer reply to the controls. LoadSetting_Bluetooth and
 * SaveSetting_Bluetooth both run ModifyData_Page_Bluetooth, so whatever is shown or stored has
 * passed the same PIN and device-name checks. GetData_Page_Bluetooth produces one wrapped command
 * string and adds its entry count to the caller's running commandCount. SetData_Page_Bluetooth
 * then handles one reply at a time, updating controls through Invoke and returning either an error
 * text for the progress bar or an empty string.
 */
#region DEBUG - Conditional Compilation Constants
#define DEBUG
#endregion DEBUG - Conditional Compilation Constants

using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Common_Method;
using TestFlexFieldControl;
using SendCommand = Printer_Utility.FormMain.SendCommand;

namespace Printer_Utility
{
	public partial class PageParameter : PageBase
	{
		const int SBPLDarknessRange = 6;

		ContextMenuStrip contextMenuStrip_Parameter;
		ToolStripMenuItem sendToolStripMenuItem;
		ToolStripMenuItem getToolStripMenuItem;

		TabPage tabPage_LAN;
		SplitContainer splitContainer_LAN;
		Button button_LAN_Get;
		Button button_LAN_Send;

		GroupBox groupBox_LAN_Protocol;
		ComboBox comboBox_SNMP;
		Label label_SNMP;
		ComboBox comboBox_Socket;
		NumericUpDown numericUpDown_Port_Number;
		Label label_Socket;
		Label label_Port_Number;

		GroupBox groupBox_LAN_TCPIP;
		IPAddressControl ipAddressControl_Gateway;
		Label label_Gateway;
		IPAddressControl ipAddressControl_Submask;
		Label label_Subnet_Mask;
		IPAddressControl ipAddressControl_IP;
		Label label_IP_Address;

		TabPage tabPage_COM;
		SplitContainer splitContainer_COM;
		Button button_COM_Get;
		Button button_COM_Send;

		GroupBox groupBox_COM_RS232;
		Label label_Flow_Control;
		ComboBox comboBox_Flow_Control;
		ComboBox comboBox_Stop_Bit;
		ComboBox comboBox_Parity;
		ComboBox comboBox_Data_Length;
		ComboBox comboBox_Baud_Rate;
		Label label_Stop_Bit;
		Label label_Parity;
		Label label_Data_Length;
		Label label_Baud_Rate;

		TabPage tabPage_PPLZ_General;
		SplitContainer splitContainer_PPLZ;
		Button button_PPLZ_General_Get;
		Button button_PPLZ_General_Send;

		GroupBox groupBox_PPLZ_General_Supply;
		ComboBox comboBox_PPLZ_Supply_SensorType;
		ComboBox comboBox_PPLZ_Supply_PrintMethod;
		Label label_PPLZ_Sensor_Type;
		Label label_PPLZ_Print_Method;

		TabPage tabPage_TPCL_General;
		SplitContainer splitContainer_TPCL;
		Button button_TPCL_General_Get;
		Button button_TPCL_General_Send;

		TabControl tabControl_Parameter;
		GroupBox groupBox_LAN_Server;
		TextBox textBox_HostName;
		Label label_HostName;
		TextBox textBox_ClientID;
		Label label_ClientID;
		ComboBox comboBox_DHCP;
		Label label_DHCP;
		GroupBox groupBox_LAN_TRAP;
		Label label_Trap_IP2;
		IPAddressControl ipAddressControl_Trap2;
		Label label_Trap_IP1;
		IPAddressControl ipAddressControl_Trap1;
		ComboBox comboBox_Trap2;
		ComboBox comboBox_Trap1;
		ToolStripSeparator toolStripSeparator1;
		ToolStripMenuItem restoreDisplayToDefaultToolStripMenuItem;
		ToolStripMenuItem restoreToDefaultToolStripMenuItem;

		GroupBox groupBox_LAN_CURRENT_TCPIP;
		IPAddressControl ipAddressControl_Current_Gateway;
		Label label_Current_Gateway;
		IPAddressControl ipAddressControl_Current_Submask;
		Label label_Current_Subnet_Mask;
		IPAddressControl ipAddressControl_Current_IP;
		Label label_Current_IP_Address;
		GroupBox groupBox_PPLZ_General_Position;
		Label label_PPLZ_Position_Y_Unit;
		NumericUpDown numericUpDown_PPLZ_Position_Y;
		Label label_PPLZ_Y_Coordinate;
		Label label_PPLZ_Position_X_Unit;
		NumericUpDown numericUpDown_PPLZ_Position_X;
		Label label_PPLZ_X_Coordinate;
		TabPage tabPage_LANIPV6;
		SplitContainer splitContainer_LANIPV6;
		Button button_LANIPV6_Get;
		Button button_LANIPV6_Send;

		GroupBox groupBox_LAN_CURRENT_IPV6;
		IPv6AddressControl iPv6AddressControl_Current_LinkLocal;
		Label label_Current_LinkLocal_Address;
		IPv6AddressControl iPv6AddressControl_Current_IP;
		Label label_Current_IPV6_Address;
		GroupBox groupBox_LANIPV6_IPV6;
		IPv6InterfaceIDControl iPv6InterfaceIDControl_InterfaceID;
		Label label_IPV6_Interface_ID;
		IPv6AddressControl iPv6AddressControl_IP;
		Label label_IPV6_IP_Address;
		ComboBox comboBox_IPV6_Mode;
		ComboBox comboBox_IPV6_Address_Type;
		Label label_IPV6_Mode;
		Label label_IPV6_Address_Type;

		TabPage tabPage_WLAN;
		SplitContainer splitContainer_WLAN;
		Button button_WLAN_Get;
		Button button_WLAN_Send;
		GroupBox groupBox_WLAN_Current_IPv4;
		IPAddressControl ipAddressControl_WLAN_Current_Gateway;
		Label label_WLAN_Current_Gateway;
		IPAddressControl ipAddressControl_WLAN_Current_Submask;
		Label label_WLAN_Current_Submask;
		IPAddressControl ipAddressControl_WLAN_Current_IP;
		Label label_WLAN_Current_IP;

		GroupBox groupBox_WLAN_Protocol;
		ComboBox comboBox_WLAN_Channel;
		Label label_WLAN_Channel;
		TextBox textBox_WLAN_SSID;
		Label label_WLAN_SSID;
		ComboBox comboBox_WLAN_Join;
		Label label_WLAN_Join;

		GroupBox groupBox_WLAN_IPv4;
		NumericUpDown numericUpDown_WLAN_PortNumber;
		Label label_WLAN_PortNumber;
		ComboBox comboBox_WLAN_DHCP;
		Label label_WLAN_DHCP;
		IPAddressControl ipAddressControl_WLAN_Gateway;
		Label label_WLAN_Gateway;
		IPAddressControl ipAddressControl_WLAN_Submask;
		Label label_WLAN_Submask;
		IPAddressControl ipAddressControl_WLAN_IP;
		Label label_WLAN_IP;

		TabPage tabPage_Bluetooth;
		SplitContainer splitContainer_Bluetooth;
		Button button_Bluetooth_Get;
		Button button_Bluetooth_Send;
		GroupBox groupBox_Bluetooth_Setting;
		/// <summary>
		/// The MaxLength of this box and of the PIN box below is the upper length bound
		/// SetData_Page_Bluetooth uses to accept device-name and PIN replies.
		/// </summary>
		TextBox textBox_BT_DeviceName;
		Label label_BT_DeviceName;
		TextBox textBox_BT_Pincode;
		Label label_BT_Pincode;
		ComboBox comboBox_WLAN_Country_Code;
		TextBox textBox_WLAN_Device_ID;
		Label label_WLAN_Device_ID;
		GroupBox groupBox_WLAN_INFO;
		Label label_WLAN_RSSI;
		NumericUpDown numericUpDown_WLAN_RSSI;
		Label label_WLAN_RSSI_Unit;
		GroupBox groupBox_WLAN_Server;
		/// <summary>
		/// Filled only from printer replies; GetData_Page_Bluetooth queries the BD address in get
		/// mode and never sends it.
		/// </summary>
		MACAddressControl macAddressControl_BD_Address;
		Label label_BT_BD_Address;
		/// <summary>
		/// The selected index itself is the value sent as the inquiry method and the value expected
		/// back, so item order must match the printer's numbering.
		/// </summary>
		ComboBox comboBox_BT_Inquiry_Control;
		Label label_BT_Inquiry_Control;
		GroupBox groupBox_WLAN_WEP;
		Label label_WLAN_WEP_Key4;
		Label label_WLAN_WEP_Key3;
		Label label_WLAN_WEP_Key2;
		Label label_WLAN_WEP_KeyIndex;
		ComboBox comboBox_WLAN_WEP_KeyIndex;
		ComboBox comboBox_WLAN_WEP;
		Label label_WLAN_WEP_Enabled;
		Label label_WLAN_WEP_Key1;
		Label label_WLAN_WEP_InputType;
		ComboBox comboBox_WLAN_WEP_InputType;

		GroupBox groupBox_WLAN_Authentication;
		ComboBox comboBox_WLAN_Authentication;
		Label label_WLAN_Authentication;
		GroupBox groupBox_WLAN_EAP;
		Label label_WLAN_EAP_Password;
		TextBox textBox_WLAN_EAP_User_Name;
		Label label_WLAN_EAP_User_Name;
		ComboBox comboBox_WLAN_EAP_Method;
		Label label_WLAN_EAP_Method;
		GroupBox groupBox_WLAN_WPA;
		ComboBox comboBox_WLAN_WPA_Encryption;
		Label label_WLAN_WPA_Encryption;
		Label label_WLAN_WPA_Key;
		GroupBox groupBox_WLAN_Init;
		CheckBox checkBox_WLAN_Init;

		GroupBox groupBox_WLAN_Current_Protocol;
		ComboBox comboBox_WLAN_Currect_Channel;
		Label label_WLAN_Currect_Channel;
		TextBox textBox_WLAN_Currect_SSID;
		Label label_WLAN_Currect_SSID;
		/// <summary>
		/// The WEP, EAP and WPA secrets use Password.PasswordTextBox rather than a plain TextBox.
		/// </summary>
		Password.PasswordTextBox textBox_WLAN_WEP_Key1;
		Password.PasswordTextBox textBox_WLAN_WEP_Key4;
		Password.PasswordTextBox textBox_WLAN_WEP_Key3;
		Password.PasswordTextBox textBox_WLAN_WEP_Key2;
		Password.PasswordTextBox textBox_WLAN_EAP_Password;
		Password.PasswordTextBox textBox_WLAN_WPA_Key;
		GroupBox groupBox_PPLZ_General_Control;
		ComboBox comboBox_PPLZ_Control_AutoCalibration;
		Label label_PPLZ_Auto_Calibration;
		GroupBox groupBox_PPLZ_General_Action;
		Label label_PPLZ_Action_Print_Speed_Unit;
		NumericUpDown numericUpDown_PPLZ_PrintSpeed;
		NumericUpDown numericUpDown_PPLZ_PrintDarkness;
		Label label_PPLZ_Print_Speed;
		Label label_PPLZ_Print_Darkness;
		GroupBox groupBox_PPLZ_General_Label;
		Label label_PPLZ_Label_Height_Unit;
		Label label_PPLZ_Label_Height;
		NumericUpDown numericUpDown_PPLZ_LabelHeight;
		Label label_PPLZ_Label_Width_Unit;
		Label label_PPLZ_Label_Width;
		NumericUpDown numericUpDown_PPLZ_LabelWidth;
		ComboBox comboBox_PPLZ_Control_ReprintAfterError;
		Label label_PPLZ_Reprint_After_Error;
		Label label_PPLZ_TearOff_Unit;
		NumericUpDown numericUpDown_PPLZ_TearOff;
		Label label_PPLZ_Tear_Off;
		CheckBox checkBox_WLAN_Country_Code;
		ComboBox comboBox_PPLZ_Label_Unit;
		Label label_PPLZ_Label_Unit;
		ComboBox comboBox_PPLZ_POS_Unit;
		Label label_PPLZ_POS_Unit;
		ComboBox comboBox_PPLZ_Control_FeedKey;
		Label label_PPLZ_Feed_Key;
		ComboBox comboBox_PPLZ_Control_AutoHeadCheck;
		Label label_PPLZ_Auto_Head_Check;
		
		TabPage tabPage_SBPL_General;
		SplitContainer splitContainer_SBPL;
		Button button_SBPL_General_Get;
		Button button_SBPL_General_Send;
		GroupBox groupBox_SBPL_General_Action;
		Label label_SBPL_Action_Print_Speed_Unit;
		NumericUpDown numericUpDown_SBPL_Action_PrintSpeed;
		NumericUpDown numericUpDown_SBPL_Action_PrintDarkness;
		Label label_SBPL_Print_Speed;
		Label label_SBPL_Print_Darkness;
		GroupBox groupBox_SBPL_General_Label;
		ComboBox comboBox_SBPL_Label_Unit;
		Label label_SBPL_Label_Unit;
		Label label_SBPL_Label_Height_Unit;
		Label label_SBPL_Label_Height;
		NumericUpDown numericUpDown_SBPL_LabelHeight;
		Label label_SBPL_Label_Width_Unit;
		Label label_SBPL_Label_Width;
		NumericUpDown numericUpDown_SBPL_LabelWidth;
		GroupBox groupBox_SBPL_General_Control;
		ComboBox comboBox_SBPL_Control_AutoHeadCheck;
		Label label_SBPL_Auto_Head_Check;
		ComboBox comboBox_SBPL_Control_FeedKey;
		Label label_SBPL_Feed_Key;
		ComboBox comboBox_SBPL_Control_ReprintAfterError;
		Label label_SBPL_Reprint_After_Error;
		ComboBox comboBox_SBPL_Control_AutoCalibration;
		Label label_SBPL_Auto_Calibration;
		GroupBox groupBox_SBPL_General_Position;
		ComboBox comboBox_SBPL_POS_Unit;
		Label label_SBPL_POS_Unit;
		Label label_SBPL_TearOff_Unit;
		NumericUpDown numericUpDown_SBPL_POS_TearOff;
		Label label_SBPL_Tear_Off;
		Label label_SBPL_Position_Y_Unit;
		NumericUpDown numericUpDown_SBPL_POS_Position_Y;
		Label label_SBPL_Y_Coordinate;
		Label label_SBPL_Position_X_Unit;
		NumericUpDown numericUpDown_SBPL_POS_Position_X;
		Label label_SBPL_X_Coordinate;
		GroupBox groupBox_SBPL_General_Supply;
		ComboBox comboBox_SBPL_Supply_SensorType;
		ComboBox comboBox_SBPL_Supply_PrintMethod;
		Label label_SBPL_Sensor_Type;
		Label label_SBPL_Print_Method;
		GroupBox groupBox_SBPL_General_Image;
		ComboBox comboBox_SBPL_Image_ZeroSlash;
		Label label_SBPL_Zero_Slash;
		ComboBox comboBox_SBPL_Action_StopPositionForCutter;
		Label label_SBPL_Stop_Position_For_Cutter;
		Label label_SBPL_Tear_Off_Wait_Time;
		Label label_SBPL_Action_Tear_Off_Wait_Time_Unit;
		NumericUpDown numericUpDown_SBPL_Action_TearOffWaitTime;
		Label label_SBPL_Cutter_Unit;
		NumericUpDown numericUpDown_SBPL_POS_Cutter;
		Label label_SBPL_Cutter;
		Label label_SBPL_Continuous_Unit;
		NumericUpDown numericUpDown_SBPL_POS_Continuous;
		Label label_SBPL_Continuous;
		GroupBox groupBox_SBPL_General_Protocol;
		ComboBox comboBox_SBPL_Protocol_Status;
		Label label_SBPL_Status;
		GroupBox groupBox_SBPL_General_Nonstandard_Protocol;
		NumericUpDown numericUpDown_SBPL_NonProtocol_CANCode;
		Label label_SBPL_CAN_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_ENQCode;
		Label label_SBPL_ENQ_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_ESCCode;
		Label label_SBPL_ESC_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_ETXCode;
		Label label_SBPL_ETX_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_STXCode;
		Label label_SBPL_STX_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_OfflineCode;
		Label label_SBPL_Offline_Code;
		NumericUpDown numericUpDown_SBPL_NonProtocol_NULLCode;
		Label label_SBPL_NULL_Code;
		Label label_PPLZ_POS_NOTE;
		Label label_SBPL_POS_NOTE;
		Label label_PPLZ_Cutter_Unit;
		NumericUpDown numericUpDown_PPLZ_POS_Cutter;
		Label label_PPLZ_Cutter;
		ComboBox comboBox_SBPL_Action_StopPositionForDispenser;
		Label label_SBPL_Stop_Position_For_Dispenser;
		CheckBox checkBox_SBPL_NonProtocol;
		ComboBox comboBox_SBPL_Action_TearOffWait;
		Label label_SBPL_Tear_Off_Wait;
		Label label_PPLZ_Peeler;
		Label label_PPLZ_Cut;
		Label label_PPLZ_Backfeed;
		ComboBox comboBox_PPLZ_Action_Backfeed;
		ComboBox comboBox_PPLZ_Action_Peeler;
		ComboBox comboBox_PPLZ_Action_Cut;
		GroupBox groupBox_LAN_WINS;
		IPAddressControl ipAddressControl_LAN_WINS;
		TextBox textBox_LAN_NetBIOS_Name;
		Label label_LAN_WINS;
		Label label_LAN_NetBIOSName;

		void LoadSetting_Bluetooth(ref XML paraValue)
		{
			// A freshly constructed XML, without the model-specific Init2 call, supplies only the
			// fallback inquiry index.
			XML defaultValue = new XML();

			textBox_BT_Pincode.Text = paraValue.Parameter_Bluetooth_Pincode;
			textBox_BT_DeviceName.Text = paraValue.Parameter_Bluetooth_DeviceName;
			// An index below zero or not smaller than the item count is replaced by the default,
			// and the correction is written into paraValue itself, so the caller's object holds
			// the fixed value too; e.g. with 2 items, a stored 5 becomes the default.
			if (0 > paraValue.Parameter_Bluetooth_InquiryIndex ||
				paraValue.Parameter_Bluetooth_InquiryIndex >= comboBox_BT_Inquiry_Control.Items.Count)
				paraValue.Parameter_Bluetooth_InquiryIndex = defaultValue.Parameter_Bluetooth_InquiryIndex;
			comboBox_BT_Inquiry_Control.SelectedIndex = paraValue.Parameter_Bluetooth_InquiryIndex;

			// Runs after the texts are assigned so a stored PIN or name that fails the checks is
			// replaced before the user sees it.
			ModifyData_Page_Bluetooth();
		}

		void SaveSetting_Bluetooth()
		{
			// Normalizing first means the values written below have passed the same checks as
			// loaded ones.
			ModifyData_Page_Bluetooth();

			// The three Bluetooth fields are assigned on the object returned by setting.AppInfo.
			XML backupInformation = setting.AppInfo;

			backupInformation.Parameter_Bluetooth_Pincode = textBox_BT_Pincode.Text;
			backupInformation.Parameter_Bluetooth_DeviceName = textBox_BT_DeviceName.Text;
			backupInformation.Parameter_Bluetooth_InquiryIndex = comboBox_BT_Inquiry_Control.SelectedIndex;
		}

		void ModifyData_Page_Bluetooth()
		{
			XML defaultValue = new XML();

			// Defaults come from Init2 with the current model, so the fallback PIN and name can
			// differ per model.
			defaultValue.Init2(setting.AppInfo.Main_CurrentModel);

			// An empty PIN is left as it is; only a non-empty one is padded and checked.
			if (0 != textBox_BT_Pincode.Text.Length)
			{
				// Short PINs are padded on the right with '0' before the digit check, e.g. "12"
				// becomes "1200"; padding adds only digits, so it never causes the check to fail.
				if (4 > textBox_BT_Pincode.Text.Length)
					textBox_BT_Pincode.Text = textBox_BT_Pincode.Text.PadRight(4, '0');
				// Any non-digit replaces the whole PIN with the model default instead of stripping
				// characters.
				if (!CharCheck.IsDigit(textBox_BT_Pincode.Text))
					textBox_BT_Pincode.Text = defaultValue.Parameter_Bluetooth_Pincode;
			}
			// Because DEBUG is defined at the top of this file, these Debug.Assert calls are
			// compiled in regardless of build configuration; the upper bound of 16 is not enforced
			// by this method itself.
			Debug.Assert(textBox_BT_Pincode.Text.Length == 0 || (4 <= textBox_BT_Pincode.Text.Length && textBox_BT_Pincode.Text.Length <= 16));

			// A name with any character other than a letter, digit, space, dash or underscore is
			// replaced by the model default as a whole.
			if (!CharCheck.IsLetterOrDigitOrSpaceDashUnderscore(textBox_BT_DeviceName.Text))
				textBox_BT_DeviceName.Text = defaultValue.Parameter_Bluetooth_DeviceName;
			Debug.Assert(0 <= textBox_BT_DeviceName.Text.Length && textBox_BT_DeviceName.Text.Length <= 16);
		}

		/// <summary>
		/// In get mode five queries are emitted (all settings, PIN, name, BD address, inquiry
		/// method) and in set mode three writes (PIN, name, inquiry method); commandCount is raised
		/// once per entry. Get entries are "code;" and set entries "code,length,value;", e.g. PIN
		/// "1234" gives the set PIN code followed by ",4,1234;".
		/// </summary>
		string GetData_Page_Bluetooth(bool isGet, ref int commandCount)
		{
			// Starts as null; string concatenation with += treats null as empty, so the first
			// entry needs no special case.
			string tempCommand = null;

			// The all-settings query leads the get list; SetData_Page_Bluetooth turns a zero reply
			// to it into the no-Bluetooth-model message.
			if (isGet)
			{
				commandCount++;
				tempCommand += string.Format("{0};", (int)SendCommand.bluetoothget_allset);
			}
			
			commandCount++;
			if (isGet)
			{
				tempCommand += string.Format("{0};", (int)SendCommand.bluetoothget_pin);
			}
			else
			{
				string tempString = textBox_BT_Pincode.Text;
				tempCommand += string.Format("{0},{1},{2};", (int)SendCommand.bluetoothset_pin, tempString.Length, tempString);
			}

			commandCount++;
			if (isGet)
			{
				tempCommand += string.Format("{0};", (int)SendCommand.bluetoothget_name);
			}
			else
			{
				string tempString = textBox_BT_DeviceName.Text;
				tempCommand += string.Format("{0},{1},{2};", (int)SendCommand.bluetoothset_name, tempString.Length, tempString);
			}

			// The BD address has only a query entry, so it is read but never written.
			if (isGet)
			{
				commandCount++;
				tempCommand += string.Format("{0};", (int)SendCommand.bluetoothget_bdaddress);
			}

			commandCount++;
			if (isGet)
			{
				tempCommand += string.Format("{0};", (int)SendCommand.GetInquiryMethod);
			}
			else
			{
				// Invariant culture keeps the digits culture-independent, e.g. index 1 is sent as
				// length 1 and value "1".
				string tempString = comboBox_BT_Inquiry_Control.SelectedIndex.ToString(NumberFormatInfo.InvariantInfo);
				tempCommand += string.Format("{0},{1},{2};", (int)SendCommand.SetInquiryMethod, tempString.Length, tempString);
			}

			// Setnvrr wraps a read batch and Setnvrs a write batch, each given the final count so
			// it matches the number of entries built above.
			if (isGet)
				tempCommand = ArgCommand.Setnvrr(false, commandCount, tempCommand);
			else
				tempCommand = ArgCommand.Setnvrs(false, commandCount, tempCommand);

			return tempCommand;
		}

		/// <summary>
		/// Called once per reply. form is cast to PageParameter, and controls are changed through
		/// Invoke, which runs the assignment on the thread that owns the form. A non-empty return
		/// is an error text built from the control's label and the rejected value; an empty string
		/// means the reply was applied or ignored.
		/// </summary>
		string SetData_Page_Bluetooth(object form, ReceiveFormat src)
		{
			PageParameter myForm = (PageParameter)form;

			UInt32 value = 0;
			// Replies with a command code below 2000 are read as a UInt32 up front; string replies
			// are decoded as ASCII in their own cases.
			if (src.Command < 2000)
				value = ByteArrayConverter.ToUInt32(src.Data);
			switch (src.Command)
			{
				case (int)SendCommand.bluetoothget_allset:
					value = ByteArrayConverter.ToUInt32(src.Data);
					// Zero means the connected model has no Bluetooth, and the message is returned
					// in place of an error text.
					if (0 == value)
						return GetResourceString.GetString("MSG_NO_BLUETOOTH_MODEL");
					break;
				case (int)SendCommand.bluetoothget_pin:
					string tempStringPIN = Encoding.ASCII.GetString(src.Data);
					// A PIN reply is rejected when shorter than 4, longer than the text box's
					// MaxLength, or containing a non-digit; otherwise it is shown unchanged.
					if (4 > tempStringPIN.Length || myForm.textBox_BT_Pincode.MaxLength < tempStringPIN.Length ||
						!CharCheck.IsDigit(tempStringPIN))
					{
						string strErrorInfo = CombineString.ErrorDataForProgressBar(myForm.label_BT_Pincode.Text, tempStringPIN);
						return strErrorInfo;
					}
					else
					{
						myForm.Invoke(new Action(() => { myForm.textBox_BT_Pincode.Text = tempStringPIN; }));
					}
					break;
				case (int)SendCommand.bluetoothget_name:
					string tempStringName = Encoding.ASCII.GetString(src.Data);
					// Unlike the PIN, a name reply has no minimum length; only MaxLength and the
					// allowed character set are checked.
					if (myForm.textBox_BT_DeviceName.MaxLength < tempStringName.Length ||
						!CharCheck.IsLetterOrDigitOrSpaceDashUnderscore(tempStringName))
					{
						string strErrorInfo = CombineString.ErrorDataForProgressBar(myForm.label_BT_DeviceName.Text, tempStringName);
						return strErrorInfo;
					}
					else
					{
						myForm.Invoke(new Action(() => { myForm.textBox_BT_DeviceName.Text = tempStringName; }));
					}
					break;
				case (int)SendCommand.bluetoothget_bdaddress:
					string strMacAddress = Encoding.ASCII.GetString(src.Data);
					// Any exception from AddColon or the control update is turned into an error
					// text for the BD address instead of propagating.
					try
					{
						strMacAddress = MACAddressConverter.AddColon(strMacAddress);
						myForm.Invoke(new Action(() => { ((Control)myForm.macAddressControl_BD_Address).Text = strMacAddress; }));
					}
					catch
					{
						string strErrorInfo = CombineString.ErrorDataForProgressBar(myForm.label_BT_BD_Address.Text, strMacAddress);
						return strErrorInfo;
					}
					break;
				case (int)SendCommand.GetInquiryMethod:
					value = ByteArrayConverter.ToUInt32(src.Data);
					// value is unsigned, so only the upper bound needs checking; e.g. with 3 items
					// a reply of 3 is rejected.
					if (myForm.comboBox_BT_Inquiry_Control.Items.Count <= value)
					{
						string strErrorInfo = CombineString.ErrorDataForProgressBar(myForm.label_BT_Inquiry_Control.Text, value.ToString(NumberFormatInfo.InvariantInfo));
						return strErrorInfo;
					}
					else
					{
						// value is below the item count here, so the cast to int cannot overflow.
						myForm.Invoke(new Action(() => myForm.comboBox_BT_Inquiry_Control.SelectedIndex = (int)value));
					}
					break;
				// An unknown command code shows an error box but still falls through to the
				// empty-string return.
				default:
					MessageBox.Show(GetResourceString.GetString("MSG_NO_THIS_ITEM"), GetResourceString.GetString("MSG_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
			}

			return string.Empty;
		}

		/// <summary>
		/// Lets through only digits and control characters such as Backspace; text pasted with
		/// Ctrl+V arrives as one control character and is not filtered here, so
		/// ModifyData_Page_Bluetooth rechecks the PIN for digits.
		/// </summary>
		private void textBox_BT_Pincode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar) || CharCheck.IsDigit(e.KeyChar))
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	}
}
