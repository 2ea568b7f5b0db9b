/*
 * Lists the three kinds of story beat that a passage's tags can select.
 */
using System;

[Serializable()]
public enum Beat
{
	Drama,
	Action,
	Break,
}
