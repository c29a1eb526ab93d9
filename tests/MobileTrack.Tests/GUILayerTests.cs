using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GUILayer;
using ThreadInterface;
using Xunit;

namespace MobileTrack.Tests
{
    // The app's part that the tests play: its PIApp, its starting form and a second form, each
    // linked to an Activity, and a form that no Activity links.
    [ApplicationType]
    public class TestApp : PIApp { public override void ApplicationStarted() { } }

    [GUIEntryPoint]
    public class frmStart : PIForm
    {
        public override int FormTag { get { return 1; } }
        public override List<System.Threading.Thread> AllApplicationThreads() { return new List<System.Threading.Thread>(); }
        public override List<IWorkerThread> AllApplicationWorkerThreads() { return new List<IWorkerThread>(); }
        public override void InitForm() { }
    }

    public class frmNext : frmStart { }
    public class frmUnlinked : frmStart { }

    [LinkedPIForm(PIForm = typeof(frmStart))]
    public class StartActivity : PIActivity
    {
        // The app's Application hands each activity its speech engine's name; OnPause asks for it.
        protected override void OnCreateEL(Bundle bundle) { GetText2SpeechEnginePackageName = () => null; }
    }

    [LinkedPIForm(PIForm = typeof(frmNext))]
    public class NextActivity : StartActivity { }

    /// <summary>The phone: starts the app once as the launcher does and runs the UI thread's queue.</summary>
    static class Phone
    {
        static readonly object s_gate = new object();
        static bool s_started;

        public static PIForm Start()
        {
            lock (s_gate)
            {
                if (!s_started)
                {
                    s_started = true;
                    // The app's ids (AndroidGUI.dll), as the launcher sets them; this assembly is loaded
                    // before the app's, so PIApp and RegisterMainAssembly find the tests' app and forms first.
                    Resources.AppResourceType = typeof(AndroidGUI.Resource);
                    AndroidGUI.Resource.UpdateIdValues();
                    var app = (Application)Activator.CreateInstance(typeof(PIApp.AndroidApplication), BindingFlags.Instance | BindingFlags.NonPublic, null,
                        new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
                    app.OnCreate();
                    app.StartActivity(new Intent(app, typeof(StartActivity)));
                    Pump(() => Activity.Top is StartActivity);
                }
                return PIForm.pTopForm;
            }
        }

        public static void Pump(Func<bool> until)
        {
            MainThread.Attach();
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!until())
            {
                Assert.True(DateTime.UtcNow < end, "the UI thread did not get there in 10 s");
                MainThread.RunPending();
                MainThread.WaitForWork(50);
            }
        }

        public static IEnumerable<View> Views(View root)
        {
            yield return root;
            var group = root as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
                foreach (var v in Views(group.GetChildAt(i)))
                    yield return v;
        }

        public static Dialog TopDialog { get { return Dialog.Showing.Last(); } }
    }

    [Collection("app")]
    public class GUILayerTests
    {
        [Fact]
        public void CreateFormOpensTheActivityThatLinksTheForm()
        {
            var start = Phone.Start();
            var next = start.CreateForm(typeof(frmNext));
            next.Show();
            Phone.Pump(() => Activity.Top is NextActivity);
            Assert.Same(next, PIForm.pTopForm);
        }

        [Fact]
        public void CreateFormOfAFormNoActivityLinksThrowsCGUIException()
        {
            var e = Assert.ThrowsAny<Exception>(() => Phone.Start().CreateForm(typeof(frmUnlinked)));
            Assert.Equal("GUILayer.CGUIException", e.GetType().FullName);
            Assert.Contains("Form not registered", e.Message);
        }

        [Fact]
        public void AnUnknownResourceNameThrowsCGUIException()
        {
            Phone.Start();
            var e = Assert.ThrowsAny<Exception>(() => PIResources.GetLayoutResource("no_such_layout"));
            Assert.Equal("GUILayer.CGUIException", e.GetType().FullName);
            Assert.Contains("no_such_layout", e.Message);
        }

        [Fact]
        public void MessageBoxHandsItsActionThePressedButtonTheTypedTextAndThePickedStatus()
        {
            MessageEventArgs got = null;
            Phone.Start().MessageBox("Title", "Text", EMessageBoxButtons.YesNo, null, a => got = a, true, false,
                new List<string> { "S1", "S2" }, -1, new Dictionary<string, string> { { "S1", "delivered" }, { "S2", "refused" } });
            var dialog = (AlertDialog)Phone.TopDialog;
            Phone.Views(dialog.Window.DecorView).OfType<EditText>().Single().Text = "ramp 4";
            Phone.Views(dialog.Window.DecorView).OfType<Spinner>().Single().SetSelection(1);

            // Yes is the first button asked for, so the positive one; No the negative one.
            dialog.Press(DialogButtonType.Negative);
            Assert.Equal(EMessageBoxButtons.No, got.peButton);
            Assert.Equal("ramp 4", got.psText);
            Assert.Equal("S2", got.psStatusCode);
            Assert.False(dialog.IsShowing);
        }

        [Fact]
        public void AlertBoxHandsItsActionThePressedButtonDropsASecondAlertAndClosesWithoutAnAction()
        {
            var form = Phone.Start();
            AlertBoxEventArgs got = null;
            form.StandardAlertBox("Title", "Text", PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, a => got = a);
            var dialog = Phone.TopDialog;
            var buttons = Phone.Views(dialog.Window.DecorView).OfType<ImageButton>().ToList();
            Assert.Equal(2, buttons.Count);
            buttons[1].PerformClick();
            Assert.Equal(PIAlertBox.EAlertBoxButtons.No, got.peButton);
            // With an action, closing is the caller's; another alert meanwhile is dropped.
            Assert.True(dialog.IsShowing);
            form.StandardAlertBox("Other", "Text");
            Assert.Same(dialog, Phone.TopDialog);
            PIAlertBox.Close();
            Assert.False(dialog.IsShowing);

            form.StandardAlertBox("Title", "Text");
            dialog = Phone.TopDialog;
            Phone.Views(dialog.Window.DecorView).OfType<ImageButton>().Single().PerformClick();
            Assert.False(dialog.IsShowing);
        }

        [Fact]
        public void CombinedButtonSpellingsShowTheButtonsTheyNameAndAPressReportsWhatTheCallersCompare()
        {
            var form = Phone.Start();
            AlertBoxEventArgs got = null;
            form.StandardAlertBox("Title", "Text", PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Question, a => got = a);
            var buttons = Phone.Views(Phone.TopDialog.Window.DecorView).OfType<ImageButton>().ToList();
            Assert.Equal(3, buttons.Count);
            buttons[1].PerformClick();
            Assert.Equal(PIAlertBox.EAlertBoxButtons.No, got.peButton);
            PIAlertBox.Close();

            form.StandardAlertBox("Title", "Text", PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.Question, a => got = a);
            buttons = Phone.Views(Phone.TopDialog.Window.DecorView).OfType<ImageButton>().ToList();
            Assert.Equal(2, buttons.Count);
            buttons[0].PerformClick();
            Assert.Equal(PIAlertBox.EAlertBoxButtons.ACCEPT, got.peButton);
            PIAlertBox.Close();

            AlertBoxBaseEventArgs gotText = null;
            form.AlertBoxWithTextInput("Title", "Text", PIAlertBoxBase.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBoxBase.EDialogIcons.Question, a => gotText = a);
            buttons = Phone.Views(Phone.TopDialog.Window.DecorView).OfType<ImageButton>().ToList();
            Assert.Equal(2, buttons.Count);
            buttons[1].PerformClick();
            Assert.Equal(PIAlertBoxBase.EAlertBoxButtons.CANCEL, gotText.peButton);
            PIAlertBoxWithTextInput.m_cInstance.Close();
        }

        [Fact]
        public void TextInputBoxEnablesItsButtonOnlyWithTextAndHandsTheTextToItsAction()
        {
            AlertBoxBaseEventArgs got = null;
            Phone.Start().AlertBoxWithTextInput("Title", "Text", PIAlertBoxBase.EAlertBoxButtons.OKCancel, PIAlertBoxBase.EDialogIcons.None, a => got = a, 0);
            var dialog = Phone.TopDialog;
            var text = Phone.Views(dialog.Window.DecorView).OfType<EditText>().Single();
            var ok = Phone.Views(dialog.Window.DecorView).OfType<ImageButton>().First();
            text.Text = "x";
            text.Text = "";
            Assert.False(ok.Enabled);
            text.Text = "pallet broken";
            Assert.True(ok.Enabled);
            ok.PerformClick();
            Assert.Equal(PIAlertBoxBase.EAlertBoxButtons.Ok, got.peButton);
            Assert.Equal("pallet broken", got.psText);
            PIAlertBoxWithTextInput.m_cInstance.Close();
        }

        [Fact]
        public void FieldCipherRoundTripsAndHidesThePlainText()
        {
            var cryptor = new ELCryptograph();
            string cipher = cryptor.EncryptString("4711 Müller");
            Assert.DoesNotContain("4711", cipher);
            Assert.Equal("4711 Müller", cryptor.DecryptString(cipher));
        }

        [Fact]
        public void ReturnCodeIsTheResultElementElseOkForOtherXmlElseNone()
        {
            Assert.Equal(PIDevice.EResultCodes.DriverIsNotActive, PIDevice.GetReturnCode("<result>12</result>"));
            Assert.Equal(PIDevice.EResultCodes.Ok, PIDevice.GetReturnCode("<data><Driver ObjectId=\"1\"/></data>"));
            Assert.Equal(PIDevice.EResultCodes.None, PIDevice.GetReturnCode("<result>x</result>"));
            Assert.Equal(PIDevice.EResultCodes.None, PIDevice.GetReturnCode(""));
        }
    }
}
