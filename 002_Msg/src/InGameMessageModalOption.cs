/*
 * Carries an optional list of messages that are shown one per page.
 */
using System.Collections.Generic;

public class InGameMessageModalOption : ModalOption
{
    public List<string> MessageList;
}
