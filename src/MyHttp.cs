
/// <summary>
/// MyHttp.Instance is the one shared MyHttpDownLoad: it downloads the files it is given over HTTP
/// into the folder it is given, and zips them once all are in.
/// </summary>
public class MyHttp : Singleton<MyHttpDownLoad>
{
}
