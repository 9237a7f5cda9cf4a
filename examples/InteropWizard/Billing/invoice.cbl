      * Sample of the Interop Wizard: the main program of a COBOL project
      * that calls the DLL taxcalc.dll (CALCTAX) and a .NET string method.
       IDENTIFICATION DIVISION.
       PROGRAM-ID. INVOICE.
       ENVIRONMENT DIVISION.
       CONFIGURATION SECTION.
       REPOSITORY.
           CLASS SYSSTRING AS "System.String".
       DATA DIVISION.
       WORKING-STORAGE SECTION.
       01  WS-TAX               PIC S9(7)V99 COMP-3.
       01  WS-TEXT              OBJECT REFERENCE.
       COPY "custrec".
       LINKAGE SECTION.
       01  LK-INVOICE.
           05  LK-INVOICE-NO    PIC 9(6).
           05  LK-AMOUNT        PIC S9(7)V99 COMP-3.
       01  LK-STATUS            PIC X(2).
       PROCEDURE DIVISION USING LK-INVOICE RETURNING LK-STATUS.
           CALL "CALCTAX" USING CUST-REC LK-AMOUNT
                          RETURNING WS-TAX
           INVOKE SYSSTRING "Concat" USING WS-TEXT WS-TEXT
                          RETURNING WS-TEXT
           GOBACK.
       ENTRY "REPRINT" USING LK-INVOICE.
           GOBACK.
