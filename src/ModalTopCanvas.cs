/*
 * Holds the top message box; the static call fills its title and contents from instance, then
 * activates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModalTopCanvas : Singleton_Mono<ModalTopCanvas>
{
	public GameObject MessageBox;
	public Text TitleLabel;
	public Text ContentsLabel;

	public static void OKBGMessageBoxShow(string contents, string title)
	{
		instance.TitleLabel.text = title;
		instance.ContentsLabel.text = contents;
		instance.MessageBox.SetActive(true);
	}
}
