/// <summary>
/// Stages of home loading, from initialization through update checks and bundle loading, ending in
/// Completed or HasError.
/// </summary>
enum HomeLoadingState {
    Initializing = 0,
    CheckingUpdate = 1,
    ConfirmingUpdate = 2,
    LoadingBundles = 3,
    Completed = 4,
    HasError = 5
}
