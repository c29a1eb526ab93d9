/*
 * Wraps Android views in PIControl objects and routes their events to .NET handlers. The static
 * FromView looks up a view's class in a table of allowed wrapper types, walking up its base
 * classes, and rejects requests that are not allowed. If the cached wrapper for that view has a
 * fitting type, FromView returns it; otherwise it builds one through a (PIForm, View) constructor
 * found by reflection. Public events use reflection to store handlers in private m_Event* events.
 * Each view event is hooked once, by name, with a forwarder that raises the private event and
 * passes this wrapper as sender.
 */
using Android.App;
using Android.Widget;
using System;
using Android.Content;
using System.Reflection;
using Android.Graphics;
using Android.Views;
using System.Drawing;
using Android.Preferences;
using Android.Util;
using System.Collections.Generic;

namespace GUILayer {
    public class PIControl : Java.Lang.Object {
        /// <summary>
        /// Hiding sets Gone, so the view also gives up its layout space. Reading returns false for
        /// both Gone and Invisible.
        /// </summary>
        public bool pbVisible {
            get { return pView.Visibility == ViewStates.Visible; }
            set {
                if (value) {
                    pView.Visibility = ViewStates.Visible;
                } else {
                    pView.Visibility = ViewStates.Gone;
                }

            }
        }
        /// <summary>
        /// Like pbVisible, but hiding sets Invisible, so the view keeps its space in the layout.
        /// </summary>
        public bool pbVisibleNormal {
            get { return pView.Visibility == ViewStates.Visible; }
            set {
                if (value) {
                    pView.Visibility = ViewStates.Visible;
                } else {
                    pView.Visibility = ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// Drops the cached drawing, schedules a redraw and refreshes the drawable state; it does
        /// not request a new layout pass.
        /// </summary>
        public void RefreshLayout() {
            pView.DestroyDrawingCache();
            pView.Invalidate();
            pView.RefreshDrawableState();
        }

        /// <summary>
        /// Setting true requests focus, which the view may refuse. Setting false does nothing, so
        /// focus cannot be cleared through this property.
        /// </summary>
        public bool pbFocused { get { return pView.IsFocused; } set { if (value) { pView.RequestFocus(); } } }
        public bool pbEnabled { get { return pView.Enabled; } set { pView.Enabled = value; } }
        public PIForm pForm { get { return m_ParentForm; } }

        public event EventHandler CheckedChange
        {
            // Hooks the view's CheckedChange event; the wrapper, not the Android view, is passed
            // to the handler as sender.
            add { HandleAddEvent<Android.Widget.RadioGroup.CheckedChangeEventArgs>("CheckedChange", (sender, e) => { value(this, e); }); }
            remove { }
        }
        public event EventHandler Click
        {
            add { HandleAddEvent("Click", value); }
            // Removing takes the handler out of m_EventClick only. The forwarder on the view stays
            // hooked and simply has one handler fewer to call.
            remove { m_EventClick -= value; }
        }

        public event EventHandler MouseDown
        {
            // Touch events of every kind reach this filter, but only Down calls the handler.
            // Handled is set to false so the view keeps its own touch handling. MouseDown and
            // MouseUp share the one Touch forwarder on the view.
            add { HandleAddEvent<Android.Views.View.TouchEventArgs>("Touch", (sender, e) => { if (e.Event.Action == MotionEventActions.Down) { value(this, e); } e.Handled = false; }); }
            remove { }
        }

        public event EventHandler MouseUp
        {
            add { HandleAddEvent<Android.Views.View.TouchEventArgs>("Touch", (sender, e) => { if (e.Event.Action == MotionEventActions.Up) { value(this, e); } e.Handled = false; }); }
            remove { }
        }

        public event EventHandler GotFocus
        {
            // GotFocus and LostFocus both go through the view's FocusChange event and are told
            // apart by HasFocus.
            add { HandleAddEvent<Android.Views.View.FocusChangeEventArgs>("FocusChange", (sender, e) => { if (e.HasFocus) { value(this, e); } }); }
            remove { }
        }

        public event EventHandler LostFocus
        {
            add { HandleAddEvent<Android.Views.View.FocusChangeEventArgs>("FocusChange", (sender, e) => { if (!e.HasFocus) { value(this, e); } }); }
            remove { }
        }

        /// <summary>
        /// These are found by the name "m_Event" plus the view's event name, so each view event
        /// needs a private event named to match. For example, Touch needs m_EventTouch, and
        /// InvokeEvent reads the backing field of that same name.
        /// </summary>
        private event EventHandler m_EventClick;
        private event EventHandler<Android.Views.View.FocusChangeEventArgs> m_EventFocusChange;
        private event EventHandler<Android.Views.View.TouchEventArgs> m_EventTouch;
        private event EventHandler<Android.Widget.RadioGroup.CheckedChangeEventArgs> m_EventCheckedChange;
        /// <summary>
        /// Names of view events that already have a forwarder, so each one is hooked only once.
        /// Adding MouseDown and then MouseUp puts both handlers in m_EventTouch behind a single
        /// Touch forwarder.
        /// </summary>
        private HashSet<string> m_hEventSet = new HashSet<string>();

        /// <summary>
        /// Lists the wrapper types allowed for one Android view type. The first type given is the
        /// default, so at least one type is required.
        /// </summary>
        private class CPITypeInformation {
            public CPITypeInformation(params Type[] arrAllowedTypes) {
                pDefaultPIType = arrAllowedTypes[0];
                pAllowedPITypes = new HashSet<Type>(arrAllowedTypes);
            }
            public HashSet<Type> pAllowedPITypes { get; set; }
            public Type pDefaultPIType { get; set; }
        }

        /// <summary>
        /// Resolves the id name through PIResources, which throws CGUIException for an unknown
        /// name. It searches only this control's view and its descendants, then wraps the match as
        /// T through FromView.
        /// </summary>
        public T GetControl<T>(string sControlId) where T : PIControl {
            var nControlId = PIResources.GetIdResource(sControlId);
            if (nControlId == 0) {
                throw new CGUIException("ControlId not found :" + sControlId);
            }

            var uiControl = this.pView.FindViewById(nControlId);
            var oPiControl = PIControl.FromView<T>(this.pForm, uiControl);
            return oPiControl;
        }

        /// <summary>
        /// The handler is added to the private event first, so it is in place before the forwarder
        /// is hooked. The forwarder reads the private event each time the view raises its event, so
        /// handlers added later are seen without hooking again.
        /// </summary>
        protected void HandleAddEvent<T>(string sEventName, EventHandler<T> ev) where T : EventArgs {
            AddEvent(this, "m_Event" + sEventName, ev);

            if (!m_hEventSet.Contains(sEventName)) {
                AddEvent(pView, sEventName, (EventHandler<T>)((sender, e) => InvokeEvent(this, "m_Event" + sEventName, this, e)));
                m_hEventSet.Add(sEventName);
            }
        }

        /// <summary>
        /// Same as the generic form, for view events that use plain EventHandler, such as Click.
        /// </summary>
        protected void HandleAddEvent(string sEventName, EventHandler ev) {
            AddEvent(this, "m_Event" + sEventName, ev);

            if (!m_hEventSet.Contains(sEventName)) {
                AddEvent(pView, sEventName, (EventHandler)((sender, e) => InvokeEvent(this, "m_Event" + sEventName, this, e)));
                m_hEventSet.Add(sEventName);
            }
        }

        /// <summary>
        /// GetField with NonPublic does not return private fields declared on base types. So the
        /// search climbs from the runtime type, e.g. a PITextBox, up to PIControl, where the
        /// m_Event* fields are declared. A missing field, or a null value meaning no handlers,
        /// makes this a no-op.
        /// </summary>
        internal static void InvokeEvent(object obj, string handler, params object[] args) {
            var field = default(FieldInfo);
            var type = obj.GetType();

            while (field == null && type != null) {
                field = type.GetField(handler, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field == null)
                    type = type.BaseType;
            }
            if (field != null) {
                var obj2 = field.GetValue(obj);
                if (obj2 != null) {
                    try {
                        // Invoking through reflection wraps a handler's exception in
                        // TargetInvocationException, which ShowException unwraps.
                        obj2.GetType().GetMethod("Invoke").Invoke(obj2, args);
                    } catch (Exception ex) {
                        ShowException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the innermost exception's type, message and stack trace to the console, then
        /// throws that innermost exception. A failing handler therefore still surfaces to the code
        /// that raised the view event.
        /// </summary>
        private static void ShowException(Exception ex) {
            while (ex.InnerException != null) ex = ex.InnerException;
            Console.Out.WriteLine(".....................................................");
            Console.Out.WriteLine("EXCEPTION TYPE : " + (ex.GetType()));
            Console.Out.WriteLine("EXCEPTION MESSAGE : " + ex.Message);
            Console.Out.WriteLine(ex.StackTrace);
            Console.Out.WriteLine(".....................................................");
            throw (ex);
        }


        /// <summary>
        /// Calls the event's add accessor even when it is non-public. When no event of that name
        /// exists on obj's type or its bases, evInfo is null and the call throws
        /// NullReferenceException.
        /// </summary>
        protected void AddEvent(object obj, string sEventName, Delegate evHandler) {
            var evInfo = FindEvent(obj, sEventName);
            var evInvoke = evInfo.GetAddMethod(true);
            evInvoke.Invoke(obj, new object[] { evHandler });
        }

        /// <summary>
        /// Each level is tried for a non-public event first, then for a public one, before moving
        /// to the base type. Returns null when nothing matches.
        /// </summary>
        private static EventInfo FindEvent(object obj, string sEventName) {
            var type = obj.GetType();
            var evInfo = default(EventInfo);

            while (type != null && evInfo == null) {
                evInfo = type.GetEvent(sEventName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (evInfo == null)
                    evInfo = type.GetEvent(sEventName);
                if (evInfo == null)
                    type = type.BaseType;
            }
            return evInfo;
        }

        public void SetBackgroundColor(System.Drawing.Color color) {
            // Only red, green and blue are passed, so the background is opaque whatever the alpha
            // of color.
            this.pView.SetBackgroundColor(new Android.Graphics.Color(color.R, color.G, color.B));
        }

        /// <summary>
        /// The height is stored in pixels on the view's layout parameters and converted to and from
        /// dp by PIDevice. LayoutParameters must exist, and the setter does not itself request a
        /// new layout.
        /// </summary>
        public float Height {
            get {
                return PIDevice.GetDP(this.pView.LayoutParameters.Height);
            }
            set {
                this.pView.LayoutParameters.Height = PIDevice.GetPixel(value);
            }
        }

        public System.Drawing.PointF Location {
            get {
                return System.Drawing.PointF.Empty;
            }
            set {
            }
        }

        private PIForm m_ParentForm;
        /// <summary>
        /// Null when the Android parent is missing or is not a View. Otherwise the parent is
        /// wrapped with its default wrapper type, or fetched from the cache.
        /// </summary>
        public PIControl pParent {
            get {
                var parent = this.pView.Parent as Android.Views.View;
                if (parent != null) {
                    return PIControl.FromView<PIControl>(this.pForm, parent);
                }
                return null;
            }
        }
        public object pTag { get; set; }
        public Android.Views.View pView { get; private set; }

        /// <summary>
        /// FromView looks up subclass constructors with exactly these parameters by reflection.
        /// </summary>
        protected PIControl(PIForm parent, Android.Views.View view) {
            m_ParentForm = parent;
            this.pView = view;
        }

        /// <summary>
        /// Holds one wrapper per Android view, shared across all forms. Entries are only added or
        /// replaced, so each wrapper and its view stay referenced by this static dictionary.
        /// </summary>
        private static Dictionary<Android.Views.View, PIControl> m_dicControls = new Dictionary<Android.Views.View, PIControl>();

        /// <summary>
        /// Requesting PIControl itself means "use the default wrapper". Example: an EditText
        /// requested as PIControl yields a PITextBox. A TextView may be requested as PILabel, but
        /// requesting it as PIButton throws CGUIException.
        /// </summary>
        public static PIType FromView<PIType>(PIForm form, Android.Views.View view) where PIType : PIControl {
            var bPITypeIsGeneric = typeof(PIType) == typeof(PIControl);
            var guiType = view.GetType();
            var piTypeSpecified = typeof(PIType);
            // Generic wrappers are checked in their object form, because the table lists entries
            // such as PIComboBox<object>. A request for PIComboBox<string> passes the check, and
            // the type built is still PIComboBox<string>.
            if (piTypeSpecified.IsGenericType) {
                piTypeSpecified = piTypeSpecified.GetGenericTypeDefinition().MakeGenericType(typeof(object));
            }
            // The nearest listed class wins. An EditText stops at its own entry and never reaches
            // TextView's list, while an unlisted LinearLayout climbs to ViewGroup and gets
            // PIContainer. The climb stops at View, which is not listed, so the check below
            // throws.
            while (!m_dicCompatibleTypes.ContainsKey(guiType) && guiType != typeof(Android.Views.View)) {
                guiType = guiType.BaseType;
            }

            if (!m_dicCompatibleTypes.ContainsKey(guiType)) {
                throw new CGUIException("Don't know how to handle GUI type :" + view.GetType());
            }

            if (!bPITypeIsGeneric && !m_dicCompatibleTypes[guiType].pAllowedPITypes.Contains(piTypeSpecified)) {
                throw new CGUIException("Conversion from GUI type «" + view.GetType() + "» to PIType «" + piTypeSpecified + "» is not allowed");
            }

            var typeToCreate = bPITypeIsGeneric ? m_dicCompatibleTypes[guiType].pDefaultPIType : typeof(PIType);

            // The cache is checked after validation, so a disallowed request throws even for a
            // view already wrapped; a cached wrapper of another type is replaced by a new one.
            if (m_dicControls.ContainsKey(view) && m_dicControls[view] is PIType) {
                return m_dicControls[view] as PIType;
            }

            // Non-public constructors are looked up first, then public ones; either kind must take
            // exactly (PIForm, View).
            var constructorPublic = typeToCreate.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new Type[] { typeof(PIForm), typeof(Android.Views.View) }, null);

            PIControl piControl;
            if (constructorPublic == null) {
                var constructorPrivate = typeToCreate.GetConstructor(BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(PIForm), typeof(Android.Views.View) }, null);
                if (constructorPrivate == null) {
                    throw new CGUIException("The GUI type «" + view.GetType() + "» is missing a constructor with parameters PIForm, View ");
                }
                constructorPublic = constructorPrivate;
            }
            // The innermost message is logged, but throw; rethrows the exception as caught,
            // usually the TargetInvocationException from the reflective call.
            try {
                piControl = constructorPublic.Invoke(new object[] { form, view }) as PIControl;
            } catch (Exception e) {
                while (e.InnerException != null) e = e.InnerException;

                PIDevice.LogLine(e.Message);
                throw;
            }
            // Stored even when the view already had a wrapper of another type; that wrapper is
            // replaced.
            m_dicControls[view] = piControl;
            return piControl as PIType;
        }

        /// <summary>
        /// Keys are Android view classes; values list the wrappers each may become, with the first
        /// as the default.
        /// </summary>
        static PIControl() {
            var localHashSet = new Dictionary<Type, CPITypeInformation> {
                //Android default types
                { typeof(Android.Widget.CheckBox), new CPITypeInformation(typeof(PICheckBox), typeof(PICustomCheckBox)) },
                { typeof(Android.Widget.ListView), new CPITypeInformation(typeof(PIListView))},
                { typeof(Android.Views.ViewGroup), new CPITypeInformation(typeof(PIContainer), typeof(PIListViewItem), typeof(PITabControl), typeof(PILayoutListObvovio), typeof(PILayoutList), typeof(PILayoutListPos), typeof(PILayoutListForOrder), typeof(PILinearLayout), typeof(PIGallery))},
                { typeof(Android.Widget.Button), new CPITypeInformation(typeof(PIButton))},
                { typeof(Android.Widget.ImageButton), new CPITypeInformation(typeof(PIButton))},
                { typeof(Android.Widget.EditText), new CPITypeInformation(typeof(PITextBox))},
                { typeof(Android.Widget.TextView), new CPITypeInformation(typeof(PILabel), typeof(PIWebViewTextBox), typeof(PITextBox))},
                { typeof(Android.Widget.Spinner), new CPITypeInformation(typeof(PIComboBox<object>), typeof(PIImageComboBox), typeof(PILanguageComboBox<object>), typeof(PISpinnerAdvanced<object>), typeof(MultiSpinner), typeof(MultiSpinnerWithInput), typeof(PIAutoCompleteBox<object>))},
                { typeof(Android.Widget.ImageView), new CPITypeInformation(typeof(PIImage), typeof(PISignature), typeof(PIAutoSignature))},
                { typeof(Android.Widget.RadioGroup), new CPITypeInformation(typeof(PIRadioButtonGroup))},
                { typeof(Android.Views.SurfaceView), new CPITypeInformation(typeof(PISurfaceView))},
                { typeof(Android.Widget.ToggleButton), new CPITypeInformation(typeof(PIToogleButton))},
                { typeof(Android.Widget.ViewSwitcher), new CPITypeInformation(typeof(PIViewSwitcher))},
                { typeof(Android.Webkit.WebView), new CPITypeInformation(typeof(PIWebView))},
                { typeof(Android.Widget.RadioButton), new CPITypeInformation(typeof(PIRadioButton))}

            };
            m_dicCompatibleTypes = localHashSet;
        }

        private static Dictionary<Type, CPITypeInformation> m_dicCompatibleTypes;

    }
}
