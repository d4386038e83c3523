namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Indicates type of cursor call asynchronous operation.
    /// </summary>    
    public enum AsynchronousOperationCursorModeNT
    {
        /// <summary>
        /// Tells which kind of dialog started the asynchronous operation whose cursor is shown.
        /// </summary>
        KEYBOARD_DIALOG,
        LIST_DIALOG
    }

    /// <summary>
    /// Indicates asynchronous operation mode.
    /// </summary>    
    public enum AsynchronousOperationModeNT
    {
        /// <summary>
        /// Whether an operation runs in the background or blocks until it finishes.
        /// </summary>
        ASYNCHRONOUS_MODE,
        SYNCHRONOUS_MODE
    }

    /// <summary>
    /// Indicates state of asynchronous operation.
    /// </summary>    
    public enum AsynchronousOperationStateNT
    {
        /// <summary>
        /// Steps of an asynchronous operation, from idle through start and continue to finish.
        /// </summary>
        IDLE_OPERATION,
        START_OPERATION,
        CONTINUE_OPERATION,
        FINISH_OPERATION
    }
}
