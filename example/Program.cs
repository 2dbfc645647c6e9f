/* The start: runs the scene and prints it, then again after each line of input */
using Scene scene = new Scene(args.Length > 0 ? args[0] : null);
scene.RunFrames(1);
scene.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // A failing line only prints its message; the loop goes on.
    try
    {
        scene.Run(line);
    }
    catch (Exception exception)
    {
        Console.Error.WriteLine(exception.Message);
    }
    scene.RunFrames(1);
    scene.Print();
}
