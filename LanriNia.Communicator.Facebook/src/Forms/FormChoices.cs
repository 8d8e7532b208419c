namespace LanriNia.Communicator.Facebook.Forms
{
    /// <summary>
    /// The browser field a ChooseForm command focuses; the name is the element's id on the sign-in page.
    /// </summary>
    public enum HtmlForm
    {
        Email,
        Pass
    }

    /// <summary>
    /// A reply to an event invitation.
    /// </summary>
    public enum RsvpReply
    {
        NotReplied,
        Attending,
        MaybeAttending,
        NotAttending
    }

    /// <summary>
    /// A move through the browser's page, or entering the selected element.
    /// </summary>
    public enum BrowserNavigateType
    {
        MoveForwardOne,
        MoveBackOne,
        MoveForwardFive,
        MoveBackFive,
        Enter
    }

    /// <summary>
    /// A reply to a friend request.
    /// </summary>
    public enum RequestReplyType
    {
        Confirm,
        Ignore
    }
}
