// The start: plays the Unity player's part (see README).
class Program { static void Main(string[] args) { } }
