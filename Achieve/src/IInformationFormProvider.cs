/*
 * Three properties say whether the form can be shown or opened; the method returns the form, its
 * page id and its object type through out parameters.
 */
using System;

public interface IInformationFormProvider
{

    bool CanDisplayInMainForm{get;}

	int FindDisplayViewContainerId{get;}

	bool CanOpenInformationForm{get;}

    void GetInformationFormDetails(out object informationForm, out int informationFormViewPageId, out Type informationFormObjectType);
}
