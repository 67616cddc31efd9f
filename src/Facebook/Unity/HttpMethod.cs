/*
 * HTTP verbs for requests, GET, POST and DELETE, numbered from zero.
 */
namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET = 0,
        POST = 1,
        DELETE = 2
    }
}
