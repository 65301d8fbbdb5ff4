namespace BrabeVex
{
    /// <summary>
    /// Menu Catalogues › Catalogues et notices : les fichiers de Resources\Catalogues et notices.
    /// </summary>
    public class Instruction : ResourceFolderForm
    {
        public Instruction()
            : base("Catalogues et notices", "Catalogues et notices")
        {
            Name = "Instruction";
        }
    }
}
