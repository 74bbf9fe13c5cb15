/*
 * Keeps one shared DialogManager in a static field for the whole app.
 */
namespace Tomb
{
    public class AppManager
    {
        public static DialogManager Dialog = new DialogManager();
    }
}
