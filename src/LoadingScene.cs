/// <summary>
/// Scene loading state; while it is set, PBase ignores the back key and keeps its event mask.
/// </summary>
public static class LoadingScene
{
    public static bool IsLoading = false;
}
