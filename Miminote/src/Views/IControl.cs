namespace Miminote.Views
{
    /// <summary>
    /// A view shown as one tab of the manage window.
    /// </summary>
    public interface IControl
    {
        void Init();

        string GetTitle();

        /// <summary>
        /// Called when the view is left.
        /// </summary>
        void Clear();
    }
}
