using LitJson;

// The reply handler a window hands to another, called with the server's reply on success.
public delegate void MessageCallback(JsonData json);
