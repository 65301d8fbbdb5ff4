namespace BrabeVex
{
    /// <summary>
    /// Menu Catalogues › Textes utiles : les fichiers de Resources\Textes utiles.
    /// </summary>
    public class UsefulTextsForm : ResourceFolderForm
    {
        public UsefulTextsForm()
            : base("Textes utiles", "Textes utiles")
        {
            Name = "UsefulTextsForm";
        }
    }
}
