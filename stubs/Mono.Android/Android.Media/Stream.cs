// Stand-in for the Android platform (Mono.Android): the audio streams of
// android.media.AudioManager.
namespace Android.Media
{
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }
}
