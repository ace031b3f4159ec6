<?xml version="1.0" encoding="utf-8"?>
<!--
  XMLtoHTML: turns a text block's XML (root element tbk) into a plain HTML page for the preview.
  Written for this project in its plainest form; embedded as the byte[] resource XMLtoHTML by
  011 ProductDefinitionObjectConverter (and usable by 008 FormObjectConverter, same key and params).
  Parameters:
    readonly  - "y" shows the text read-only; any other value makes the body editable.
    resources - folder (forward slashes) that relative picture paths (src attributes) are taken from.
  Every element becomes a div (class = its name) holding its text, an element with a src attribute
  becomes a picture.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:param name="readonly" select="'y'"/>
  <xsl:param name="resources" select="''"/>

  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8"/>
        <title><xsl:value-of select="*/@name"/></title>
      </head>
      <body>
        <xsl:if test="$readonly != 'y'">
          <xsl:attribute name="contenteditable">true</xsl:attribute>
        </xsl:if>
        <xsl:apply-templates select="*"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*">
    <div class="{local-name()}">
      <xsl:apply-templates/>
    </div>
  </xsl:template>

  <xsl:template match="*[@src]">
    <img alt="{@name}">
      <xsl:attribute name="src">
        <xsl:if test="$resources != '' and not(contains(@src, ':')) and not(starts-with(@src, '/'))">
          <xsl:value-of select="concat($resources, '/')"/>
        </xsl:if>
        <xsl:value-of select="@src"/>
      </xsl:attribute>
    </img>
  </xsl:template>
</xsl:stylesheet>
