using System;

using Java.Lang;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;

namespace GUILayer
    {
    /// <summary>
    /// Possible combinations of messagebox buttons.
    /// </summary>
    [Flags]
    public enum EMessageBoxButtons
        {
        /// <summary>
        /// OK button.
        /// </summary>
        Ok = 0x0001,
        /// <summary>
        /// Cancel button.
        /// </summary>
        Cancel = 0x0002,
        /// <summary>
        /// Yes button.
        /// </summary>
        Yes = 0x0004,
        /// <summary>
        /// Accept button.
        /// </summary>
        Accept = (Yes | Ok),
        /// <summary>
        /// Decline button.
        /// </summary>
        Decline = (Cancel | Yes),
        /// <summary>
        /// Internally used for order rejection messagebox
        /// </summary>
        OrderCancel = (Cancel | Yes | Ok),
        /// <summary>
        /// No button.
        /// </summary>
        No = 0x0008,
        /// <summary>
        /// Internally used for order acceptation/rejection messagebox
        /// </summary>
        AcceptOrderCancel = (Ok | No),
        /// <summary>
        /// No button.
        /// </summary>
        None = 0,
        // The other spellings the callers use, each the same value as the button or buttons it
        // names.
        NONE = None, OK = Ok, YES = Yes, kYes = Yes, NO = No, ABORT = Cancel,
        YesNo = (Yes | No), kYesNo = YesNo,
        OkCancel = (Ok | Cancel), OKCancel = OkCancel
        }
    }
