/*
 * Defines enumerations for message read state and message direction.
 */
#pragma warning disable CS1591 // Missing XML Comment

namespace DatabaseLib
{
    public enum EMessageBadgeState
    {
        /// <summary>
        /// Numbering starts at 1, so a default zero matches no member.
        /// </summary>
        New = 1,

        Read = 2
    }

    public enum EMessageType
    {
        // Incomming type message
        Incomming = 1,

        // Outgoing type message
        Outgoing = 2
    }
}

#pragma warning restore CS1591 // Missing XML Comment
