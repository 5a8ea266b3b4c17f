/*
 * Enumerates the login methods; RaltaVex, the first, is the zero default.
 */
namespace RaltaVex
{
    public enum LoginType
    {
        RaltaVex,

        RaltaVexGuest,

        Facebook,

        Twitter,
    }
}
