/*
 * An empty serializable type whose instances carry no fields or data.
 */
using System;

[Serializable]
public class PlayerSaveableAttributes
{
}
