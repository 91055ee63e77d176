/*
 * Declares a callback type that passes progress updates as ProgressChangedEventArgs.
 */
using System.ComponentModel;

namespace StorageClasses
{
    /// <summary>
    /// Handlers read ProgressPercentage and UserState from the passed event args.
    /// </summary>
    internal delegate void ProgressChangedAction(ProgressChangedEventArgs e);
}
