/*
 * Whether a camp holds the flag in a flag battle.
 */
public enum FlagGrab
{
    None = 0,
    Got = 1,
}
