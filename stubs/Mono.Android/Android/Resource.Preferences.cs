// Stand-in for the Android platform (Mono.Android): Android.Resource, the platform's id of the text
// field in an EditTextPreference's dialog (android:id/edit).
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Edit = 0x01020003;
        }
    }
}
