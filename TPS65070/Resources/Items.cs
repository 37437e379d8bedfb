/*
 * Holds constants for reaching the chip and its registers, and the entry lists for the window's
 * combo boxes. Each list is built once, in the static initializers, by FieldValues from the bit
 * width of its field, so a field of width w gets 2 to the power w entries.
 */
using System;

namespace TPS65070.Resources
{
    /// <summary>
    /// The chip's I2C address and part number, its register addresses, and the entries of each
    /// combo box. A combo box entry i stands for field value i and shows that value's bits.
    /// </summary>
    public static class Items
    {
        public const byte DeviceAddress = 0x48;
        public const string DefaultDevicePN = "TPS65070";

        /// <summary>
        /// Register addresses run from 0x01 to 0x19 with no gaps, and the main window lays its rows
        /// out in this same order.
        /// </summary>
        public const byte RegisterPPATH1_Address = 0x01;
        public const byte RegisterINT_Address = 0x02;
        public const byte RegisterCONFIG0_Address = 0x03;
        public const byte RegisterCONFIG1_Address = 0x04;
        public const byte RegisterCONFIG2_Address = 0x05;
        public const byte RegisterCONFIG3_Address = 0x06;
        public const byte RegisterADCONFIG_Address = 0x07;
        public const byte RegisterTSCMODE_Address = 0x08;
        public const byte RegisterADRESULT1_Address = 0x09;
        public const byte RegisterADRESULT2_Address = 0x0A;
        public const byte RegisterPGOODZ_Address = 0x0B;
        public const byte RegisterPGOODMASK_Address = 0x0C;
        public const byte RegisterCON_CTR1_Address = 0x0D;
        public const byte RegisterCON_CTR2_Address = 0x0E;
        public const byte RegisterCON_CTR3_Address = 0x0F;
        public const byte RegisterDEFDCDC1_Address = 0x10;
        public const byte RegisterDEFDCDC2_LOW_Address = 0x11;
        public const byte RegisterDEFDCDC2_HIGH_Address = 0x12;
        public const byte RegisterDEFDCDC3_LOW_Address = 0x13;
        public const byte RegisterDEFDCDC3_HIGH_Address = 0x14;
        public const byte RegisterDEFSLEW_Address = 0x15;
        public const byte RegisterLDO_CTRL1_Address = 0x16;
        public const byte RegisterDEFLDO2_Address = 0x17;
        public const byte RegisterWLED_CTR1_Address = 0x18;
        public const byte RegisterWLED_CTR2_Address = 0x19;

        /// <summary>
        /// The argument is the field's width in bits, not its number of entries: 2 here gives four
        /// entries, 00 to 11.
        /// </summary>
        public static readonly string[] RegPPATH1_USBInput_Combobox = FieldValues(2);
        public static readonly string[] RegPPATH1_ACInput_Combobox = FieldValues(2);
        public static readonly string[] CHGCONFIG1_ChargeSafetyTimer = FieldValues(2);
        /// <summary>
        /// Width 1 gives two entries, 0 and 1.
        /// </summary>
        public static readonly string[] CHGCONFIG1_SensorType = FieldValues(1);
        public static readonly string[] CHGCONFIG2_ChgVoltage = FieldValues(2);
        public static readonly string[] CHGCONFIG2_PreChg = FieldValues(1);
        public static readonly string[] CHGCONFIG3_CurrentFactor = FieldValues(2);
        public static readonly string[] CHGCONFIG3_PowerPath = FieldValues(2);
        public static readonly string[] CHGCONFIG3_PreCharge = FieldValues(1);
        /// <summary>
        /// ADCONFIG's input field is 4 bits wide, so its box offers 16 entries.
        /// </summary>
        public static readonly string[] ADCONFIGInput = FieldValues(4);
        public static readonly string[] TSCMODE_Mode = FieldValues(3);
        public static readonly string[] PGOODZ_Delay = FieldValues(2);
        public static readonly string[] CONCTRL1_DCDC = FieldValues(3);
        public static readonly string[] CONCTRL2_Undervoltage = FieldValues(2);
        public static readonly string[] CONCTRL2_UndervoltageHysteresis = FieldValues(1);
        /// <summary>
        /// Width 6 gives 64 entries, 000000 to 111111.
        /// </summary>
        public static readonly string[] RegDEFDCDC = FieldValues(6);
        public static readonly string[] RegDEFSLEW_OptVoltage = FieldValues(3);
        public static readonly string[] RegLDO_CTRL1_Seq = FieldValues(3);
        public static readonly string[] RegLDO_CTRL1_OptVoltage = FieldValues(4);
        public static readonly string[] RegWLED_CTRL1_Frequency = FieldValues(2);

        /// <summary>
        /// One entry per value of a field of the given width, each showing the value's bits; for
        /// example width 2 gives "00", "01", "10", "11".
        /// </summary>
        private static string[] FieldValues(int width)
        {
            // 1 << width is 2 to the power of width, the count of values a field of that many bits
            // can hold; width 4 gives 16.
            string[] values = new string[1 << width];
            for (int i = 0; i < values.Length; i++)
            {
                // Convert.ToString(i, 2) drops leading zeros, so PadLeft restores them to the
                // field's width; for i = 2 and width 3, 10 becomes 010. Every entry thus has the
                // same length as its field.
                values[i] = Convert.ToString(i, 2).PadLeft(width, '0');
            }
            return values;
        }
    }
}
