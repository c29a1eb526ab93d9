// Stand-in for the Android platform (Mono.Android): Android.Resource, the platform's own resource ids.
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Content = 0x01020002;
        }

        public partial class Drawable
        {
            public const int StatNotifyChat = 0x01080001;
            public const int StatNotifyError = 0x01080002;
        }
    }
}
