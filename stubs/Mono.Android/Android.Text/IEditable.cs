// Stand-in for the Android platform (Mono.Android): android.text.Editable, the text of an edit
// field.
namespace Android.Text
{
    public partial interface IEditable : ISpanned
    {
    }
}
