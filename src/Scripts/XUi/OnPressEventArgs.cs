/*
 * Press event data with no fields, used for both left and right presses.
 */
using System;

public class OnPressEventArgs : EventArgs
{
}
