using System;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    /// <summary>
    /// Provides an implementation of the Undo pattern using <see cref="IDisposable"/>.
    /// Allows a method to be called immediately and automatically restored when the object is disposed.
    /// </summary>
    /// <typeparam name="T">The type of object to undo.</typeparam>
    /// <remarks>
    /// To use the Undo-Pattern, the object must be created within a <c>using</c> block:
    /// <code>
    /// using(new UnDoer(event => button1.Click += event,() => button1.Click,event => button1.Click -= event))
    /// {
    ///     DoReallySomeCoolStuff();
    /// }
    /// </code>
    /// This ensures that the method is executed and restored automatically.
    /// </remarks>
    public sealed class UnDoer<T> : IDisposable
    {
        private readonly Action unDoAction;
        private bool isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnDoer{T}"/> class.
        /// Retrieves the object via <paramref name="getterFunc"/>, passes it to <paramref name="doFunc"/>,
        /// and prepares <paramref name="unDoAction"/> to restore the object upon disposal.
        /// </summary>
        /// <param name="doFunc">Action that performs the operation on the object.</param>
        /// <param name="getterFunc">Function to retrieve the object to be undone.</param>
        /// <param name="unDoAction">Action that restores the object after disposal.</param>
        public UnDoer(Action<T> doFunc, Func<T> getterFunc, Action<T> unDoAction)
        {
            // The getter runs once here, so the undo later acts on this captured object even if
            // the getter would return something else by then.
            var objectToUndo = getterFunc();
            doFunc(objectToUndo);
            this.unDoAction = () => unDoAction(objectToUndo);
        }

        /// <summary>
        /// Executes the undo action and releases resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes undo run at most once; from the finalizer isDisposing is false, so undo
        /// never runs during garbage collection.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            if (isDisposing)
            {
                unDoAction();
            }
        }

        /// <summary>
        /// Destructor for garbage collection cleanup.
        /// </summary>
        ~UnDoer()
        {
            Dispose(false);
        }
    }
}
