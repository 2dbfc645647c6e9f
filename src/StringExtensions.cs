public static class StringExtensions
{
    /*
    It makes the first letter of a sentence or a word to be uppercase
    */
    public static string UppercaseFirst(this string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        // Only the first character changes, using the current culture, so "hello world" becomes
        // "Hello world".
        return string.Concat(char.ToUpper(value[0]), value.Substring(1));
    }
}
