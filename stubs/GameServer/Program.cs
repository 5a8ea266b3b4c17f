// Stands in for the game's server; it is not the game's server.
class Program { static void Main(string[] args) { } }
