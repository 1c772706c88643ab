/*
 * Holds the shared list of announcement strings that ScollText consumes from the front.
 */
using System.Collections.Generic;

public class Scollannouncement : MonoSingleton<Scollannouncement>
{
    public List<string> Anmt = new List<string>();
}
