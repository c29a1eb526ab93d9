using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.App;
using Android.Views;
using System.Runtime.CompilerServices;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using Java.Lang;
using Thread = System.Threading.Thread;
using ThreadInterface;
using Console = System.Console;
using Android.Content.Res;
using Activity = Android.App.Activity;
using Android.Views.InputMethods;
namespace GUILayer
{
    /// <summary>
    /// Every Application screen is represented by a PIForm instance. The PIForm object serves as a parent for all PIControls which are contained in the screen. It also
    /// serves as a window to the GUI implementation - Every UIForm has a wrapping Activity (inherited from PIActivity). It is impossible to do anything UI related without this
    /// Activity object.
    /// </summary>
    public abstract class PIForm : Java.Lang.Object,IComponentCallbacks2, IComponentCallbacks
    {
        public Action BackAction;
        public Action InfoAction;
        public Action SettingsAction;
        public Action ScanQRCodeAction;
        public Action LoadDemoAction;
        public Action SupportAction;

        public static Dictionary<string, DataEntry> pxlDataEntries { get; set; }

        /// <summary>
        /// This method returns the Form that is currently visible.
        /// </summary>
        public static PIForm pTopForm
        {
            get
            {
                // Locks on the type, the same lock Show(PIActivity) uses when it pushes, so a read
                // does not see the stack mid-change. Peek throws when no form is open.
                lock (typeof(PIForm))
                {
                    return m_stkForms.Peek();
                }
            }
        }
        
        public PIActivity GetMForm(){
            return m_form;
        }

        public Stack<PIForm> AllForms()
        {
            return m_stkForms;
        }

        /// <summary>
        /// A static Dictionary that serves as a bridge for resolving between PIFormsDerivatives and their UI.
        /// </summary>
        private static Dictionary<Type, Type> m_dicPIToUI = new Dictionary<Type, Type>();
        /// <summary>
        /// A static Dictionary that serves as a bridge between the OpenActivities objects and their respective PIForms
        /// </summary>
        public static Dictionary<Activity, PIForm> m_dicOpenActivities = new Dictionary<Activity, PIForm>();
        /// <summary>
        /// A static List that holds all PIForms that are waiting to be shown
        /// </summary>
        internal static List<PIForm> m_awaitingPIForms = new List<PIForm>();
        /// <summary>
        /// A static Stack that contains all the PIForms that are currently visible
        /// </summary>
        internal static Stack<PIForm> m_stkForms = new Stack<PIForm>();


        /// <summary>
        /// Internal constructor to prevent outside PIForm construction. This constructor is called by the auto-generated PIForms.
        /// </summary>
        protected PIForm()
        {
        }


        /// <summary>
        /// Gets a PIForm defined type according to the sender Activity
        /// </summary>
        /// <param name="frm">An Activity object that is linked to a PIForm</param>
        /// <returns></returns>
        internal static Type GetPIType(Activity frm)
        {
            // An activity started without a "type" extra is the launch activity, so it maps to the
            // starting form given to RegisterMainAssembly.
            if (frm.Intent.GetStringExtra("type") == null)
                return m_StartingPIForm;
            else
            {
            string PITypeAsString = frm.Intent.GetStringExtra("type");
            // Matches by full type name, the same string Show puts in the intent; gives null if
            // the type was never registered.
            return m_dicPIToUI.Keys.SingleOrDefault(T => T.ToString() == PITypeAsString);
            }
        }


        /// <summary>
        /// Gets a string representation of the PIForm type that belongs to the sender Activity
        /// </summary>
        /// <param name="frm">An Activity object that is linked to a PIForm</param>
        internal static string GetPIStringType(Activity frm){
            if (frm.Intent.GetStringExtra("type") == null)
                return m_StartingPIForm.Name;
            else
                return frm.Intent.GetStringExtra("type");
        }

        /// <summary>
        /// Same rule as GetPIStringType, applied to this form's own activity.
        /// </summary>
        internal string GetTypeName(){
            if (m_form.Intent.GetStringExtra("type") == null) {
                return m_StartingPIForm.Name;
            }
            else{
                return m_form.Intent.GetStringExtra("type");
            }
        }


        /// <summary>
        /// Gets a control that resides on the form
        /// </summary>
        /// <typeparam name="T">The type of control</typeparam>
        /// <param name="sControlId">The name of control as defined in the layout resource file</param>
        /// <returns></returns>
        public T GetControl<T>(string sControlId) where T : PIControl
        {
            T control = TryGetControl<T>(sControlId);
            return control;
        }

        /// <summary>
        /// Returns a control that resides on the PIForm
        /// </summary>
        /// <typeparam name="T">The type of PIControl</typeparam>
        /// <param name="sControlId">The name of the control ,as defined in the layout resource file</param>
        /// <returns></returns>
        public T TryGetControl<T>(string sControlId) where T : PIControl
        {
            int layRes = PIResources.GetIdResource(sControlId);
            // An id that is not in the resources gives 0, and the result is null rather than a
            // lookup of id 0.
            if (layRes == 0)
            {
                return null;
            }
            View View = m_form.FindViewById(layRes);
            if (View != null)
                return PIControl.FromView<T>(this, View);
            else
                return null;
        }

        public void DebugForm(){
            if (m_form == null) {
                System.Console.WriteLine ("FORM is null");
            } else {
                System.Console.WriteLine ("FORM is NOT null");
            }
    }

        /// <summary>
        /// Gets all the controls which this PIForm holds
        /// </summary>
        public IEnumerable<PIControl> pControls
        {
            get
            {
                // Only the direct children of the window root are listed, not nested controls.
                ViewGroup RootView = m_form.Window.DecorView.RootView as ViewGroup;
                if (RootView != null)
                {
                    for (int i = 0; i < RootView.ChildCount; i++)
                    {
                        yield return PIControl.FromView<PIControl>(this, RootView.GetChildAt(i));

                    }
                }
            }
        }

        /// <summary>
        /// Returns the actual UI type (Derived from Activity) of a specific PIForm type via an internal dictionary
        /// </summary>
        /// <param name="type">The type of PIForm</param>
        public static Type GetUIType(Type type)
        {
            // Null for an unregistered type, which CreateForm reports as not registered.
            Type uiType;
            return m_dicPIToUI.TryGetValue(type, out uiType) ? uiType : null;
        }

        /// <summary>
        /// The main form of current activity
        /// </summary>
        public PIForm pParentForm
        {
            get;
            private set;
        }

        /// <summary>
        /// The main form as of PIForm format for calls that are not in activity
        /// </summary>
        internal PIActivity m_form = PIActivity.pLastCreatedForm;
        /// <summary>
        /// The type of PIForm to be shown when started
        /// </summary>
        private static Type m_StartingPIForm;
        /// <summary>
        /// The UIType of the PIForm
        /// </summary>
        internal Type m_UIType;
        /// <summary>
        /// The initial activity
        /// </summary>
        internal static Activity m_InitialForm = null;

        private bool m_bAlreadyShown = false;

        /// <summary>
        /// Show a waiting progress dialog while the form appears
        /// </summary>
        /// <param name="showWaiting">Shows the dialog if set to True</param>
        public void Show(bool showWaiting = false)
        {
            if (showWaiting)
            {
                // With showWaiting the activity is started from the thread handed to the waiting
                // box rather than at once.
                PIWaitingBox.Show(pParentForm, new Thread(() =>
                    {
                    var intent = new Intent(pParentForm.m_form, m_UIType);
                    // The full type name goes in the extra so GetPIType can find this form again
                    // in the new activity.
                    intent.PutExtra("type", GetType().ToString());
                    pParentForm.m_form.StartActivity(intent);
                    }));
            }
            else
            {
                var intent = new Intent(pParentForm.m_form, m_UIType);
                intent.PutExtra("type", GetType().ToString());
                pParentForm.m_form.StartActivity(intent);
            }
        }

        /// <summary>
        /// Sets the soft input mode of the parent form's window
        /// </summary>
        public void SetSpecialMode()
        {
            pParentForm.m_form.Window.SetSoftInputMode (SoftInput.AdjustPan);
        }

        public void ShowWithBack(Action backAction)
        {
            var intent = new Intent(pParentForm.m_form, m_UIType);
            intent.PutExtra("type", GetType().ToString());
            // The back action is set on the parent's activity before the new activity starts.
            pParentForm.m_form.BackClickAction = backAction;
            pParentForm.m_form.StartActivity(intent);
            
        }

        /// <summary>
        /// Occurs before the PIForm opens
        /// </summary>
        public event EventHandler BeforeShow;
        /// <summary>
        /// Occurs the first time the PIForm is resumed
        /// </summary>
        public event EventHandler FormShown;
        /// <summary>
        /// Occurs after the Resume Activity method is called
        /// </summary>
        public event EventHandler FormShownForProgress;

        public void InsertLayout(PIContainer parent, string sLayoutId)
        {
            int layRes = PIResources.GetLayoutResource(sLayoutId);
            m_form.LayoutInflater.Inflate(layRes, parent.pViewGroup, true);
        }

        public void HideKeyboard()
        {
            try{
                var inputMethodManager = (InputMethodManager)m_form.GetSystemService(Context.InputMethodService);
                // Hides the keyboard for this form's window; a failure is written to the console.
                inputMethodManager.HideSoftInputFromWindow(m_form.Window.DecorView.WindowToken, HideSoftInputFlags.None);
            }catch(System.Exception ex){
                System.Console.WriteLine("HideKeyboard failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates an instance of a PIForm base object
        /// </summary>
        /// <param name="PIType">The type of new PIForm object</param>
        public PIForm CreateForm(Type PIType)
        {
            // Every new form resets the shared data entries, so data for the next screen must be
            // added after this call.
            pxlDataEntries = new Dictionary<string, DataEntry>();

            Type LinkedUI = GetUIType(PIType);
            //Throws CGUIException exception if the link was not found in the registration process
            if (LinkedUI == null)
                throw new CGUIException("Form not registered :" + PIType.ToString());

            // The true argument allows a non-public constructor, which the protected PIForm
            // constructor needs.
            PIForm form = (Activator.CreateInstance(PIType, true) as PIForm);
            form.m_UIType = LinkedUI;
            form.pParentForm = this;
            // The form waits here until its activity is created and calls Show(PIActivity).
            m_awaitingPIForms.Add(form);
            return form;
        }

        /// <summary>
        /// Internally invokes PIForm display using the assembly-static m_stkForms stack and the GUI Thread
        /// </summary>
        /// <param name="caller">A PIActivity object that calls this method internally </param>
        internal void Show(PIActivity caller)
        {
            
            lock (typeof(PIForm))
            {
                try{
                    // Only one open activity per form type is kept: an older entry for the same
                    // type is removed before this one is added.
                    bool equalsExist = false;
                    KeyValuePair<Activity, PIForm> element = new KeyValuePair<Activity, PIForm>();
                    foreach(KeyValuePair<Activity, PIForm> pair in m_dicOpenActivities){
                        if(pair.Value.GetType().Equals(this.GetType())){
                            element = pair;
                            equalsExist = true;
                        }
                    }
                    if(equalsExist){
                        m_dicOpenActivities.Remove(element.Key);
                    }
                }catch(System.Exception){

                }
                // Throws if this activity is already a key, since Add does not replace.
                m_dicOpenActivities.Add(caller, this);
                if (BeforeShow != null)
                    BeforeShow(this, null);
 
                // The activity builds its layout before InitForm so the controls can be found in
                // it.
                caller.OnCreateEL(caller.currentBundle);
                this.InitForm();
                caller.BeforeClose += new EventHandler(caller_BeforeClose);
                // Pushed last, so pTopForm only sees this form once it is ready.
                m_stkForms.Push(this);
            }
        }


        /// <summary>
        /// Invokes FormShown event (Raised only once)
        /// </summary>
        internal void FormResumed()
        {
            // FormShown runs on the first resume only; FormShownForProgress runs on every resume.
            if (FormShown != null && !m_bAlreadyShown)
            {
                m_bAlreadyShown = true;
                FormShown(this, null);
            }

            if(FormShownForProgress != null) FormShownForProgress(this, null);
        }

        void caller_BeforeClose(object sender, EventArgs e)
        {
            // Pops only when the sender is the top form, so closing a form below the top leaves
            // the stack as it is.
            if (m_stkForms.Count > 0 && m_stkForms.Peek() == (sender as PIForm))
                m_stkForms.Pop();
            if (BeforeClose != null)
                BeforeClose(this, e);
        }


        /// <summary>
        /// Occurs when the form is about to close
        /// </summary>
        public event EventHandler BeforeClose;
        /// <summary>
        /// Occurs after the form was closed
        /// </summary>
        public event EventHandler FormClosed;

        /// <summary>
        /// Closes this PIForm
        /// </summary>
        /// <param name="bAnimate">Makes the transition animate</param>
        public void Close(bool bAnimate = false)
        {
            if (m_stkForms.Count > 0)
            {
                // Pops whatever form is on top, which need not be this form.
                m_stkForms.Pop();
                if(m_form != null) {
                    m_form.Finish();
                }
                if (FormClosed != null)
                    FormClosed(this, null);
                if(m_form != null){
                	m_dicOpenActivities.Remove(m_form);
                }
                // After this m_form is null, so RunOnUiThread on this form does nothing.
                m_form = null;
            }
        }

        /// <summary>
        /// Gets a PIForm from activity
        /// </summary>
        /// <param name="activity">The Activity</param>
        internal static PIForm FromActivity(Activity activity)
        {
            if (m_dicOpenActivities.ContainsKey(activity))
                return m_dicOpenActivities[activity];
            return null;
        }

        /// <summary>
        /// Registers an assembly of UIs to be used as PIForm UIs. Must be called after all UIForms were added to the project.
        /// </summary>
        /// <param name="assembly">An Assembly that contains PIForm derivatives that are linked to UIForms</param>
        public static void RegisterMainAssembly(Assembly assembly, Type startingForm)
        {
            m_StartingPIForm = startingForm;
            Type[] types = assembly.GetTypes();
            //Loop on all types in assembly
            foreach (Type type in types)
            {
                //Check if type is a UI Form (an activity)
                if (type.IsSubclassOf(typeof(Activity)))
                {
                    //Get the custom attribute of type PIForm
                    var val = type.GetCustomAttributes(typeof(LinkedPIForm), false);
                    if (val.Length != 0)
                    {
                        var PGUIForm = val[0] as LinkedPIForm;
                        // Throws if two activities link to the same PIForm type.
                        m_dicPIToUI.Add(PGUIForm.PIForm, type);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the tag of this PIForm
        /// </summary>
        public abstract int FormTag { get; }

        /// <summary>
        /// Gets a list of all application threads. Used to kill all threads when application terminates
        /// </summary>
        /// <returns></returns>
        public abstract List<Thread> AllApplicationThreads();

        /// <summary>
        /// Gets a list of all application worker threads. Used to kill all threads when application terminates
        /// </summary>
        /// <returns></returns>
        public abstract List<IWorkerThread> AllApplicationWorkerThreads();

        /// <summary>
        /// Called immediately after every buildform method is called.
        /// </summary>
        public abstract void InitForm();

        /// <summary>
        /// Shows a message box popup in the App
        /// </summary>
        /// <param name="sTitle">The title of the message box</param>
        /// <param name="sText">The content of the message box</param>
        /// <param name="eButtons">An enum representing the type of message box</param>
        /// <param name="eIcon">An enum representing the icon to be placed</param>
        /// <param name="ButtonPressed">An action to be carried out when pressing a button</param>
        /// <param name="visibleButton"></param>
        public void StandardAlertBox(string sTitle, string sText, PIAlertBox.EAlertBoxButtons eButtons = PIAlertBox.EAlertBoxButtons.Ok, PIAlertBox.EDialogIcons eIcon = PIAlertBox.EDialogIcons.None, Action<AlertBoxEventArgs> ButtonPressed = null, int visibleButton = -1)
        {
            PIAlertBox.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton);
        }

        public void AlertBoxWithOptions(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, List<OptionBoxItem> items = null)
        {
            var alert = new PIAlertBoxWithOptions();
            List<object> paramList = new List<object>();
            paramList.Add(items);
            // The option list is passed as the first item of the parameter list.
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton, PIAlertBoxBase.EAdvancedControls.OptionBox, paramList);
        }

        public void AlertBoxWithDropDown(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, List<string> lStatus = null, Dictionary<string, string> statusDict = null)
        {
            var alert = new PIAlertBoxWithDropDown();
            List<object> paramList = new List<object>();
            // The items are passed by position: false first, then the status list and dictionary.
            paramList.Add(false);
            paramList.Add(lStatus);
            paramList.Add(statusDict);
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton, PIAlertBoxBase.EAdvancedControls.DropDownBox, paramList);
        }

        public void AlertBoxWithTextInput(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1)
        {
            var alert = new PIAlertBoxWithTextInput();
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton);
        }
        public void AlertBoxWithPasswordTextInput(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, string delPassword = null)
        {
            var alert = new PIAlertBoxWithPasswordTextInput();
            alert.pPassword = delPassword;
            List<object> paramList = new List<object>();
            paramList.Add(true);
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton, PIAlertBoxBase.EAdvancedControls.TextInputField, paramList);
        }

        public void AlertBoxWithTextInputAndKeyboard(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, List<object> paramList = null)
        {
            var alert = new PIAlertBoxWithTextInput();
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton, PIAlertBoxBase.EAdvancedControls.TextInputField, paramList);
        }

        public void ForcePickupAlertBox(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, SortedDictionary<int, PIAlertBoxForForcePickup.OrderObject> sortedOrders = null, bool pbNoPickupDecline = false)
        {
            var alert = new PIAlertBoxForForcePickup();
            List<object> paramList = new List<object>();
            paramList.Add(sortedOrders);
            paramList.Add(pbNoPickupDecline);
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton, PIAlertBoxBase.EAdvancedControls.None, paramList);
        }

        public void DropdownAlertBox(string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons eIcon = PIAlertBoxBase.EDialogIcons.None, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1)
        {
            var alert = new PIAlertBoxWithControls();
            alert.Show(this, sTitle, sText, eButtons, eIcon, ButtonPressed, visibleButton);
        }

        public void StandartProgressBox(SortedDictionary<int, string> dict, Thread delegaterThread)
        {
            PIProgressBox.Show(this, dict, delegaterThread);
        }

        public void ShowMessageBoxWithWebView(string sTitle, string sUrl, EMessageBoxButtons eButtons, string sIconName = null, Action<MessageEventArgs> ButtonPressed = null)
        {
            PIMessageBox.ShowMessageBoxWithWebView(this, sTitle, sUrl, eButtons, sIconName, ButtonPressed);
        }

        public void MessageBoxWithOpenKeyboard(string sTitle, string sText, EMessageBoxButtons eButtons, string sIconName = null, Action<MessageEventArgs> ButtonPressed = null, bool bWithTextInput = false, bool bCheckInput = false, List<string> lStatus = null, int visibleButton = -1, Dictionary<string, string> statusDict = null)
        {
            PIMessageBox.Show(this, sTitle, sText, eButtons, sIconName, ButtonPressed, bWithTextInput, bCheckInput, lStatus, visibleButton, statusDict, true);
        }

        public void MessageBox(string sTitle, string sText, EMessageBoxButtons eButtons = EMessageBoxButtons.Ok, string sIconName = null, Action<MessageEventArgs> ButtonPressed = null, bool bWithTextInput = false, bool bCheckInput = false, List<string> lStatus = null, int visibleButton = -1, Dictionary<string, string> statusDict = null)
        {
            PIMessageBox.Show(this, sTitle, sText, eButtons, sIconName, ButtonPressed, bWithTextInput, bCheckInput, lStatus, visibleButton, statusDict);
        }

        public void ShowProgressMessageBox(string sMessage, Action finishAction, Thread delegaterThread)
        {
            PIMessageBox.ShowProgressDialog(this, sMessage, finishAction, delegaterThread);
        }

        public void ShowRadioMessageBox(string sTitle, string sText, EMessageBoxButtons eButtons, string sIconName = null, Action<MessageEventArgs> ButtonPressed = null, List<string> radio = null)
        {
            PIMessageBox.ShowWithRadio(this, sTitle, sText, eButtons, sIconName, ButtonPressed, radio);
        }

        public void PickOption(string sTitle, Dictionary<string, string> dicItems, Action<string> OptionSelected)
        {
            PIMessageBox.ShowOptions(this, sTitle, dicItems, OptionSelected);
        }


        public void ShowProgress(string sTitle, string sText, EMessageBoxButtons eButtons, Action action, string sIconName = null, Action<MessageEventArgs> ButtonPressed = null)
        {
            PIMessageBox mb = null;
            // The box is made on the UI thread while action runs on the calling thread; if that is
            // the UI thread the box can only show after action ends.
            this.RunOnUiThread(() =>
                mb = PIMessageBox.Show(this, sTitle, sText, eButtons, sIconName, ButtonPressed, false, false, null, -1, null, false)
            );
            action();
            RunOnUiThread(() =>
                    {
                // mb stays null if m_form was null or the first post has not run yet.
                mb.Close();
                    }
            );
        }

        /// <summary>
        /// Receives a delegate method that is invoked on the UI Activity own thread
        /// </summary>
        /// <param name="function">A delegate method</param>
        public void RunOnUiThread(Action function)
        {
            if(m_form == null){
                System.Console.WriteLine("MFORM is null");
                return;
            }
            m_form.RunOnUiThread(function);
        }

        /// <summary>
        /// Occurs when the system asks the application to trim memory
        /// </summary>
        /// <param name="level">The level of urgency of memory clearing</param>
        public void OnTrimMemory([GeneratedEnum]TrimMemory level) { }

/// <summary>
/// Occurs when the configuration has changed ie. a new locale/language
/// </summary>
      public void OnConfigurationChanged(Configuration newConfig) { }

        /// <summary>
        /// Occurs when no more memory is available for the application
        /// </summary>
    public void OnLowMemory()
    {
        // Total memory is written before and after a full collection so the freed amount shows in
        // the log.
        System.Console.WriteLine("GC PIFORM"+this.GetType().Name+":"+System.GC.GetTotalMemory(true));
        System.GC.Collect();
        System.Console.WriteLine("GC PIFORM"+this.GetType().Name+":"+System.GC.GetTotalMemory(true));
    }

    }
}
