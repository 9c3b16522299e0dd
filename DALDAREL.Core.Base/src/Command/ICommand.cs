namespace DALDAREL.Core.Base.Command
{
    /// <summary>
    /// Marks a class whose public methods are configured as commands
    /// </summary>
    public interface ICommand
    {
    }
}
