/*
 * Holds one row of general settings keyed by driver id, mostly flags and numbers, plus one packed
 * text column. pdxlMultiSetting turns that column into a fresh dictionary on each read, so changes
 * made to the dictionary never reach psSettingMulti1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fennenix.Mobil.BaseLib;

using SQLite;

namespace DatabaseLib {
	[Serializable()]
	public class CMTGeneralSettings {
		[PrimaryKey, AutoIncrement()]
		public int pi4OId { get; set; }
		public int piDriverId { get; set; }

        public bool pbShowFreightTools { get; set; }
        public bool pbGPSActiveOnStart { get; set; }
        public int pi4ShowOrderDetails { get; set; }
        public bool pbTransmitDamagePics { get; set; }
        public bool pbTransmitSignature { get; set; }
        public bool pbUseScanner { get; set; }
        public int pi4BarcodeTypes { get; set; }
        public int pi4BarcodeDigits { get; set; }
        public bool pbVibrateOnBarcode { get; set; }
        public bool pbAllowPhotoOnOrder { get; set; }
        public int pi4GPSLogInterval { get; set; }
        /// <summary>
        /// Members take 0, 1 and 2 in declaration order, so reordering them changes what stored
        /// values mean.
        /// </summary>
        public enum EGPSAccurate {
            Automatic,
            Exact,
            Rough
        }
        public enum EGPSPowerMode {
            Automatic,
            High,
            Low,
        }
        public EGPSAccurate peGPSAccurate { get; set; }
        public EGPSPowerMode peGPSPowerMode { get; set; }
        public enum EImageSendOpt {
            Always,
            WiFi,
            Mobile
        }
        public EImageSendOpt peImageSendOpt { get; set; }
        public bool pbOpenPhotoOnRecipSignature { get; set; }

        public bool pbAllowBarcodeScanOnPickup { get; set; }
        public bool pbAlriraActive { get; set; }
        public int pi4PuDamagePic { get; set; }
        public bool pbAllowManuallTour { get; set; }
        /// <summary>
        /// Store format : "ParamA=ValueA;ParamB=ValeurB"
        /// </summary>
        public string psSettingMulti1 { get; set; }
        Dictionary<string, string> m_dxlMultiSetting;
        public Dictionary<string, string> pdxlMultiSetting
        {
            get
            {
                Dictionary<string, string> dicResult = new Dictionary<string, string>();

                // psSettingMulti1 must be non-null here. Empty pieces from doubled or trailing
                // semicolons are dropped.
                var lstSettings = psSettingMulti1.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> lstSetting;

                foreach (var strSetting in lstSettings)
                {
                    lstSetting = strSetting.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    // A pair is kept only if it splits into exactly two non-blank parts and its
                    // trimmed key is new. Example: "A=1; B =2;A=3;C;D=4=5" gives A→1 and B→2,
                    // because the second A is a duplicate, C has no value and D has three parts.
                    // Since empty parts are removed, "E==6" still yields E→6.
                    if (lstSetting != null && lstSetting.Count == 2 && !dicResult.ContainsKey(lstSetting[0].Trim()) && !string.IsNullOrEmpty(lstSetting[0].Trim()) && !string.IsNullOrEmpty(lstSetting[1].Trim()))
                    {
                        dicResult.Add(lstSetting[0].Trim(), lstSetting[1].Trim());
                    }
                }

                return dicResult;
            }
        }
	}
}
