using System;

namespace FelicaTest
{
    /// <summary>
    /// Codes are explicit and unordered: TooManyRests is 255, above Failed at 100.
    /// </summary>
    public enum PunchingResult
    {
        Cancelled = -1,
        NoShift = 0,
        NonShiftPunchInSucceeded = 1,
        PunchInSucceeded = 2,
        PunchOutSucceeded = 3,
        RestStartSucceeded = 4,
        RestEndSucceeded = 5,
        ForceSucceeded = 6,
        NotRegistered = 10,
        AuthenticationFailed = 11,
        AlreadyPunchedIn = 12,
        NotPunchedIn = 13,
        AlreadyResting = 14,
        NotResting = 15,
        CannotPunchOutWhileResting = 16,
        ReservedAuthFailed = 17,
        NeedBranchSelection = 20,
        InvalidRequest = 21,
        TooManyRests = 255,
        Failed = 100
    };

    /// <summary>
    /// Members after the first count up from 0, so inserting one shifts later values.
    /// </summary>
    public enum FelicaError
    {
        ReaderConnectionFailed = 0,
        ReadFailed,
        ReadFailedUnsupportedReader,
        Unknown
    };

    /// <summary>
    /// Numbered 0 to 4 in declared order; reordering changes their numeric values.
    /// </summary>
    public enum PunchType
    {
        PunchIn, PunchOut, RestStart, RestEnd, OutOfShiftPunchIn
    };

    /// <summary>
    /// Values follow the Win32 PlaySound flags; SND_RESOURCE includes the SND_MEMORY bit 0x4.
    /// </summary>
    public enum PlaySoundFlags
    {
        SND_SYNC = 0x0000,  /* play synchronously (default) */
        SND_ASYNC = 0x0001,  /* play asynchronously */
        SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
        SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
        SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
        SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
        SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
        SND_ALIAS = 0x00010000, /* name is a registry alias */
        SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
        SND_FILENAME = 0x00020000, /* name is file name */
        SND_RESOURCE = 0x00040004, /* name is resource name or atom */
        SND_PURGE = 0x40,   /* purge non-static events for task */
        SND_APPLICATION = 0x80,   /* look for application specific association */
    }
    public enum RegistrationResult
    {
        Success = 0,
        AlreadyUsed = 1,
        Failed = 100
    };
    public enum RegistrationAuthResult
    {
        Success = 0,
        AuthenticationFailed = 1,
        AuthInfoNotServed = 2,
        Failed = 100
    };
    /// <summary>
    /// Each feature needs its own bit; a next one would be 0b0000_0010.
    /// </summary>
    [Flags]
    public enum PunchSystemFeatures
    {
        None = 0,
        Restable = 0b0000_0001
    };
    public enum LaunchResult
    {
        Success = 0, NotRegistered = 1, AuthenticationFailed = 2, TokenInvalid = 3, Failed = 100
    };
}
