/// <summary>
/// Lists the steps and outcomes of saving and loading a save file.
/// </summary>
public enum GPGS_SAVE_STATE
{
    SAVING,
    SAVE_SUCCESS,
    SAVE_FAIL,
    FIND_SAVEFILE,
    NOT_FIND_SAVEFIE,
    LOADING,
    LOAD_SUCCESS,
    LOAD_FAIL,
}
