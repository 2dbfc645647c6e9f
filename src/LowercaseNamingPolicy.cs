/*
 * Makes JSON property names lowercase, so "UserId" becomes "userid".
 */
using System.Text.Json;

public class LowercaseNamingPolicy : JsonNamingPolicy
{
    public override string ConvertName(string name)
    {
        return name.ToLower();
    }
}
