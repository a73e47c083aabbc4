namespace PlatformSpellCheck
{
    /// <summary>
    /// Represents what an application can do the the word at the cursor location
    /// </summary>
    public enum RecommendedAction
    {
        /// <summary>
        /// The word at the cursor location is not a known misspelling.
        /// </summary>
        None,

        /// <summary>
        /// An application has been asked to provide a list of corrections for the word
        /// at the cursor location.
        /// </summary>
        GetSuggestions,

        /// <summary>
        /// The word at the cursor location has been identified as a misspelling and can be
        /// replaced.
        /// </summary>
        Replace,

        /// <summary>
        /// The word at the cursor location has been identified as a misspelling and can be
        /// deleted.
        /// </summary>
        Delete
    }
}
