using System;

#pragma warning disable 1591 // xml doc comments

/// <summary>
/// Represents an exception thrown by the SQLite layer.
/// </summary>
public class SqliteException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SqliteException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">
    /// The message that describes the error.
    /// </param>
    public SqliteException(string message) : base(message)
    {
    }
}
