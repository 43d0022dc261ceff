/*
 * Declares two read modes; Filler, as value 0, is the default.
 */
namespace RenreLin.Models.Source
{
    public enum ReadModes
    {
        Filler,
        AllAtOnce,
    }
}
