// Starts the example: builds the scene, then plays the frames each typed line asks for and prints the
// state after it, until the end of input.
Scene scene = new Scene();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    if (line.Trim().Length > 0)
    {
        System.Console.WriteLine(scene.Play(line));
    }
}
